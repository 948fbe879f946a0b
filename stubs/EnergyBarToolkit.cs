// Stand-in for the Energy Bar Toolkit plug-in: the bar's value and its renderer's switch.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
	public int valueCurrent = 100;

	public void SetValueCurrent(int value)
	{
		valueCurrent = value;
	}
}

public class EnergyBarRenderer : MonoBehaviour
{
}
