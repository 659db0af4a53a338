/*
 * Trigger handlers for a driving level. When a collider tagged PlayerCar enters, the bonus,
 * checkpoint and coin scripts hide objects and add to CarMain1's static time, score and
 * checkpoints fields. The activator and deactivator scripts switch groups of objects on or off for
 * any collider at all. Each clearN class counts its hits in a static field shared by every
 * instance of that class. When the count reaches that class's fixed total, it sets a PlayerPrefs
 * flag and freezes game time half a second later. No code here resets these counters, so they keep
 * their values if the scene reloads within the same run.
 */
using UnityEngine;

/// <summary>
/// Time bonus pickup that hides a separately assigned BonusObject rather than its own GameObject,
/// so this trigger stays active and can fire again.
/// </summary>
public class bonus : MonoBehaviour
{
    public GameObject BonusObject;
    /// <summary>
    /// Static, so one count is shared by every bonus instance and survives scene reloads in the
    /// same run.
    /// </summary>
    [System.NonSerialized] public static int bonuscount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        // Exact, case-sensitive tag match, so every other collider entering the trigger is
        // ignored.
        if (colision.tag == "PlayerCar")
        {
            BonusObject.SetActive(false);
            bonuscount++;
            // The chain is true only for counts 1 through 10, so only the first ten pickups add
            // time. For example, the 11th pickup sets the count to 11 and adds nothing.
            if (bonuscount == 1 || bonuscount == 2 || bonuscount == 3 || bonuscount == 4 || bonuscount == 5 || bonuscount == 6 || bonuscount == 7 || bonuscount == 8 || bonuscount == 9 || bonuscount == 10)
            {
                CarMain1.time += 10;
            }
        }
    }
}

/// <summary>
/// Checkpoint for the level whose clear total is 2. The clearN classes differ only in that total
/// and in their debug prints.
/// </summary>
public class clear1 : MonoBehaviour
{
    public GameObject checkpoint;
    /// <summary>
    /// One counter for all clear1 checkpoints in the scene, so the total counts hits across every
    /// instance, not per checkpoint.
    /// </summary>
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            // Only the hit that brings the shared count exactly to 2 clears the level, and that
            // check runs once per hit.
            if (checkpointcount == 2)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                // The method is looked up by its string name, so renaming generate breaks this
                // call without a compile error.
                Invoke("generate", 0.5f);
            }
            // These updates run on every hit, including the one that clears the level.
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            // Deactivating this trigger's own GameObject keeps the same checkpoint from counting
            // twice.
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        // Setting the scale to zero halts scaled time and physics. Nothing in this class sets it
        // back.
        Time.timeScale = 0;
    }
}

/// <summary>
/// Same checkpoint logic as clear1, with a clear total of 38.
/// </summary>
public class clear10 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            // With a total of 38, the level clears on the 38th hit across all clear10 instances.
            if (checkpointcount == 38)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }
}

/// <summary>
/// Same checkpoint logic, with a clear total of 4.
/// </summary>
public class clear2 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            if (checkpointcount == 4)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 6.
/// </summary>
public class clear3 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            if (checkpointcount == 6)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 8.
/// </summary>
public class clear4 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            if (checkpointcount == 8)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 11.
/// </summary>
public class clear5 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            if (checkpointcount == 11)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 13.
/// </summary>
public class clear6 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            if (checkpointcount == 13)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 15.
/// </summary>
public class clear7 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            if (checkpointcount == 15)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 17.
/// </summary>
public class clear8 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            // This prints the count before the increment, so the first hit logs 0. clear9 prints
            // after its increment and logs 1.
            print(checkpointcount);
            checkpointcount++;
            if (checkpointcount == 17)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Same checkpoint logic, with a clear total of 19.
/// </summary>
public class clear9 : MonoBehaviour
{
    public GameObject checkpoint;
    [System.NonSerialized] public static int checkpointcount;
    public void start()
    {
    }
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            checkpoint.SetActive(false);
            CarMain1.time += 10;
            checkpointcount++;
            print(checkpointcount);
            if (checkpointcount == 19)
            {
                print("level cleared");
                PlayerPrefs.SetString("clear", "true");
                Invoke("generate", 0.5f);
            }
            CarMain1.checkpoints--;
            CarMain1.score += 10;
            gameObject.SetActive(false);
        }
    }
    public void generate()
    {
        Time.timeScale = 0;
    }

}

/// <summary>
/// Respawning coin that adds 10 to score and hides its own GameObject on contact with the player
/// car.
/// </summary>
public class CoinPickup : MonoBehaviour
{
    public void OnTriggerEnter(Collider colision)
    {
        if (colision.tag == "PlayerCar")
        {
            CarMain1.score += 10;
            gameObject.SetActive(false);
            // The coin is scheduled to reactivate after 15 scaled seconds, so this delay also
            // stops while Time.timeScale is 0.
            Invoke("generate", 15);
        }
    }
    public void generate()
    {
        gameObject.SetActive(true);
    }
}

/// <summary>
/// Switches on six assigned objects when anything enters, with no tag check.
/// </summary>
public class ObjectGroupActivator : MonoBehaviour
{
    /// <summary>
    /// The @ prefix lets the C# keyword object be used as the field name.
    /// </summary>
    public GameObject @object;
    public GameObject object2;
    public GameObject object3;
    public GameObject object4;
    public GameObject object5;
    public GameObject object6;
    public void Start()
    {
    }
    public void Update()
    {
    }
    /// <summary>
    /// Each enabled object stays on, and a second entry only re-enables them. If any field is
    /// unassigned, the call throws and the objects after it are not enabled.
    /// </summary>
    public void OnTriggerEnter(Collider colision)
    {
        @object.SetActive(true);
        object2.SetActive(true);
        object3.SetActive(true);
        object4.SetActive(true);
        object5.SetActive(true);
        object6.SetActive(true);
    }
}

/// <summary>
/// Hides two assigned objects when any collider enters.
/// </summary>
public class DualObjectDeactivator : MonoBehaviour
{
    public GameObject FirstObject;
    public GameObject SecondObject;
    public void Start()
    {
    }
    public void Update()
    {
    }
    /// <summary>
    /// FirstObject is hidden before SecondObject, so if FirstObject is unassigned the exception
    /// leaves SecondObject visible.
    /// </summary>
    public void OnTriggerEnter(Collider colision)
    {
        FirstObject.SetActive(false);
        SecondObject.SetActive(false);
    }
}

/// <summary>
/// Hides ten assigned objects when any collider enters, with no tag check.
/// </summary>
public class TenObjectDeactivator : MonoBehaviour
{
    public GameObject Object1;
    public GameObject Object2;
    public GameObject Object3;
    public GameObject Object4;
    public GameObject Object5;
    public GameObject Object6;
    public GameObject Object7;
    public GameObject Object8;
    public GameObject Object9;
    public GameObject Object10;
    public void Start()
    {
    }
    public void Update()
    {
    }
    /// <summary>
    /// The objects are hidden in field order. An unassigned field throws and leaves the later
    /// objects active.
    /// </summary>
    public void OnTriggerEnter(Collider colision)
    {
        Object1.SetActive(false);
        Object2.SetActive(false);
        Object3.SetActive(false);
        Object4.SetActive(false);
        Object5.SetActive(false);
        Object6.SetActive(false);
        Object7.SetActive(false);
        Object8.SetActive(false);
        Object9.SetActive(false);
        Object10.SetActive(false);
    }
}
