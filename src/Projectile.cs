/*
 * Holds a catalogue of 42 projectile records built by a private constructor, not attached to
 * GameObjects. GetAllProjectiles builds and caches the list on first call, and the other lookups
 * read through it: by list position, by the player's level and lock flag, or by a uniform random
 * draw over that filtered list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;

public class Projectile : MonoBehaviour
{
    /// <summary>
    /// No catalogue entry uses Rocket; the entries use Fruit, Wood, Metal and Other.
    /// </summary>
    public enum ProjectileType {Fruit, Wood, Metal, Rocket, Other}

    public Rigidbody RBody;

    public int ID;
    public ProjectileType PType;
    public float Weight;
    public Vector3 Position;
    public int HitPoints;
    public int MinLevel;
    public int Credits;
    public string Name;
    public bool IsLocked = true;

    /// <summary>
    /// Null until GetAllProjectiles first runs; it belongs to this instance, so another Projectile
    /// component builds its own list.
    /// </summary>
    private List<Projectile> _projectiles;

    /// <summary>
    /// Argument order is id, type, hit points, minimum level, credits, name, lock flag; Weight,
    /// Position and RBody are not set and keep their defaults.
    /// </summary>
    private Projectile(int id, ProjectileType ptype, int hitPoints, int minLevel, int credits, string name, bool islocked)
    {
        ID = id;
        PType = ptype;
        HitPoints = hitPoints;
        MinLevel = minLevel;
        Credits = credits;
        Name = name;
        IsLocked = islocked;
    }

    /// <summary>
    /// Equals the 42 entries built below, though nothing in this code derives it from the list.
    /// </summary>
    public static int ProjectileCount = 42;

    // Use this for initialization
    void Start()
    {

    }

	// Update is called once per frame
	void Update ()
	{
	 
	}


    /// <summary>
    /// id is a zero-based list position, not the ID field: GetProjectile(0) returns the entry with
    /// ID 1, and only 0 to 41 are in range.
    /// </summary>
    public Projectile GetProjectile(int id)
    {
        var proj = GetAllProjectiles();

        return proj[id];
    }

    /// <summary>
    /// Keeps unlocked entries whose MinLevel is at or below GameInfo.Level, in catalogue order, as
    /// a new list; every entry is unlocked, so level alone decides, e.g. level 0 yields IDs 1, 2,
    /// 22, 23 and 25.
    /// </summary>
    public List<Projectile> GetAvailableProjectiles()
    {
        var projs = from proj in GetAllProjectiles()
                    where (proj.MinLevel <= GameInfo.Level && proj.IsLocked == false)
                    select proj;

        return projs.ToList();
    }

    public Projectile GetRandomProjectile()
    {
        // The int draw excludes its maximum, so it is a list position, e.g. with 5 available items
        // 0 to 4. With no available item the lookup throws.
        var index = Random.Range(0, GetAvailableProjectiles().Count());

        // The filtered list is built a second time here, so the index matches it only while level
        // and lock flags stay the same between the two calls.
        return GetAvailableProjectiles().ElementAt(index);
    }

    /// <summary>
    /// Returns the cached list itself, so changes a caller makes to its records, such as IsLocked,
    /// show in every later lookup on this instance.
    /// </summary>
    public List<Projectile> GetAllProjectiles()
    {
        if (_projectiles == null)
        {
            _projectiles = new List<Projectile>();

            //Fruits
            _projectiles.Add(new Projectile(1, ProjectileType.Fruit, 5, 0, 0, "Apple_G", false));
            _projectiles.Add(new Projectile(2, ProjectileType.Fruit, 5, 0, 0, "Apple_G_Half_Front", false));
            _projectiles.Add(new Projectile(3, ProjectileType.Fruit, 5, 1, 0, "Apple_R", false));
            _projectiles.Add(new Projectile(4 ,ProjectileType.Fruit, 5, 1, 0, "Apple_R_Half_Back", false));
            _projectiles.Add(new Projectile(5, ProjectileType.Fruit, 5, 1, 0, "Banana", false));
            _projectiles.Add(new Projectile(6, ProjectileType.Fruit, 5, 2, 0, "Banana_Half_Top", false));
            _projectiles.Add(new Projectile(7, ProjectileType.Fruit, 5, 10, 0, "Coconut", false));
            _projectiles.Add(new Projectile(8, ProjectileType.Fruit, 5, 8, 0, "Coconut_Half_Bottom", false));
            _projectiles.Add(new Projectile(9, ProjectileType.Fruit, 5, 3, 0, "Kiwi_Half_Bottom", false));
            _projectiles.Add(new Projectile(10, ProjectileType.Fruit, 5, 3, 0, "Lemon", false));
            _projectiles.Add(new Projectile(11, ProjectileType.Fruit, 5, 3, 0, "Lemon_Half_Bottom", false));
            _projectiles.Add(new Projectile(12, ProjectileType.Fruit, 5, 4, 0, "Lime", false));
            _projectiles.Add(new Projectile(13, ProjectileType.Fruit, 5, 4, 0, "Lime_Half_Bottom", false));
            _projectiles.Add(new Projectile(14, ProjectileType.Fruit, 5, 5, 0, "Orange", false));
            _projectiles.Add(new Projectile(15, ProjectileType.Fruit, 5, 5, 0, "Orange_Half_Bottom", false));
            _projectiles.Add(new Projectile(16, ProjectileType.Fruit, 5, 5, 0, "Pear", false));
            _projectiles.Add(new Projectile(17, ProjectileType.Fruit, 5, 5, 0, "Pineapple", false));
            _projectiles.Add(new Projectile(18, ProjectileType.Fruit, 5, 5, 0, "Pineapple_Half_Bottom", false));
            _projectiles.Add(new Projectile(19, ProjectileType.Fruit, 5, 5, 0, "Plum", false));
            _projectiles.Add(new Projectile(20, ProjectileType.Fruit, 5, 6, 0, "Pomegranate", false));
            _projectiles.Add(new Projectile(21, ProjectileType.Fruit, 5, 6, 0, "Pomegranate_Half_Front", false));
            _projectiles.Add(new Projectile(22, ProjectileType.Fruit, 5, 0, 0, "Strawberry", false));
            _projectiles.Add(new Projectile(23, ProjectileType.Fruit, 5, 0, 0, "Strawberry_Half_Back", false));
            _projectiles.Add(new Projectile(24, ProjectileType.Fruit, 5, 6, 0, "Tomato", false));
            _projectiles.Add(new Projectile(25, ProjectileType.Fruit, 5, 0, 0, "Tomato_Half_Bottom", false));
            _projectiles.Add(new Projectile(26, ProjectileType.Fruit, 10, 12, 0, "Watermelon", false));
            _projectiles.Add(new Projectile(27, ProjectileType.Fruit, 5, 12, 0, "Watermelon_Half_Bottom", false));

            //Wood
            _projectiles.Add(new Projectile(28, ProjectileType.Wood, 5, 7, 10, "Book1", false));
            _projectiles.Add(new Projectile(29, ProjectileType.Wood, 5, 3, 10, "Book2", false));
            _projectiles.Add(new Projectile(30, ProjectileType.Wood, 5, 6, 10, "Book3", false));
            _projectiles.Add(new Projectile(31, ProjectileType.Wood, 10, 7, 25, "Chair", false));

            //Other
            _projectiles.Add(new Projectile(32, ProjectileType.Other, 25, 25, 100, "concretePipe", false));
            _projectiles.Add(new Projectile(33, ProjectileType.Wood, 15, 12, 50, "Crate", false));

            //Metal
            _projectiles.Add(new Projectile(34, ProjectileType.Metal, 25, 20, 100, "Iron_Rod", false));
            _projectiles.Add(new Projectile(35, ProjectileType.Metal, 10, 16, 25, "OldExtinguisher", false));
            _projectiles.Add(new Projectile(36, ProjectileType.Wood, 10, 20, 10, "PlyWood", false));
            _projectiles.Add(new Projectile(37, ProjectileType.Metal, 25, 35, 150, "Refridgerator", false));
            _projectiles.Add(new Projectile(38, ProjectileType.Metal, 10, 10, 35, "Barrel1", false));
            _projectiles.Add(new Projectile(39, ProjectileType.Metal, 10, 10, 35, "Barrel2", false));
            _projectiles.Add(new Projectile(40, ProjectileType.Metal, 10, 10, 35, "Barrel3", false));
            _projectiles.Add(new Projectile(41, ProjectileType.Metal, 10, 16, 35, "PostBox", false));
            // Dumpster has the highest minimum level, 50, so it becomes available last.
            _projectiles.Add(new Projectile(42, ProjectileType.Metal, 15, 50, 35, "Dumpster", false));
        }

        return _projectiles;
    }
}
