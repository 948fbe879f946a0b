using UnityEngine;

public class Helper
{
    // the script will chose a random boolean (0 = false, 1 = true)
    // the script is made into a class to make life easier whenever you want to use it just type Helper.randomBoolean();
    public static bool randomBoolean()
    {
        // Random.value can be exactly 0.5, which gives false; the split is otherwise even.
        if (Random.value > 0.5f)
            return true;
        else
            return false;
    }
}
