/*
 * Builds the scene for a level number: Build makes the menu or a level, then Dress fills the empty
 * art and sound fields of every object made. Each new GameObject adds itself to Engine.objects, so
 * Make alone puts an object in the scene, and Dress, which runs last, sees all of them. Targets
 * and Dress use reflection over public fields to give scripts objects and placeholders of their
 * own. Names and tags matter later: LapCounter tells cars apart by the root names AI1 and AI2 and
 * by the tag PlayerCar.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// The host's scene builder: the objects and wiring that the engine's scene files would hold,
/// made in code. Scene 0 is the menu; scenes 1 to 10 share one level layout.
/// </summary>
public static class Scenes
{
    /// <summary>Each level's checkpoint target, as its clearN class counts them.</summary>
    static readonly int[] checkpointTargets = { 0, 2, 4, 6, 8, 11, 13, 15, 17, 19, 38 };

    public static void Build(int level)
    {
        // checkpointTargets has counts for levels 1 to 10 only.
        if (level == 0)
            Menu();
        else
            Level(level);
        // Dress runs after either scene, so it sees every object and every field already set.
        Dress();
    }

    static void Menu()
    {
        GameObject menu = Make("Menu");
        Menu22 script = menu.AddComponent<Menu22>();
        menu.AddComponent<AudioSource>();
        // This gives 32 custom styles, named customStyles[0] to customStyles[31].
        script.mySkin = Skin("mySkin", 32);
        script.Music = Make("Music");
    }

    static void Level(int level)
    {
        GameObject main = Make("Main");
        CarMain1 game = main.AddComponent<CarMain1>();
        main.AddComponent<CarTelemetry>();
        game.MyPosition = main.AddComponent<CaclPos_Laps>();
        // guiSkin gets 13 styles and ControlSkin none; see Skin for their names.
        game.guiSkin = Skin("guiSkin", 13);
        game.ControlSkin = Skin("ControlSkin", 0);
        GameObject camera = Make("Main Camera");
        game.MainCamera = camera.AddComponent<CameraControl>();
        camera.AddComponent<AudioSource>();
        Make("timer");
        // Both cars are tagged PlayerCar; only the first, at x 0, gets the look-at point and the
        // damage, audio and boat scripts.
        game.Cars = new[] { Car("Sport Coupe", 0, true), Car("Second Car", 5, false) };

        // The touch controls in a row along the bottom; pixelInset is in pixels from the bottom left.
        game.btnLeft = Pad("left", 0);
        game.btnRight = Pad("right", 160);
        // Each pad is 160 wide, so the right pair covers 960 to 1280, the right edge of the
        // 1280-wide screen that Host.Start sets.
        game.brakeTexture = Pad("break1", 960);
        game.accelerateTexture = Pad("acel", 1120);
        // The same four pads are handed over again as GameObjects.
        game.left = game.btnLeft.gameObject;
        game.right = game.btnRight.gameObject;
        game.break1 = game.brakeTexture.gameObject;
        game.acel = game.accelerateTexture.gameObject;
        game.majic = Make("majic");
        game.victory = Make("victory");
        game.animatedbiker = Make("animatedbiker");
        game.simplebiker = Make("simplebiker");

        // Level 3 looks up the class clear3 in the game's assembly.
        Type checkpointClass = typeof(CarMain1).Assembly.GetType("clear" + level);
        // Level 5 makes checkpoint 1 to checkpoint 11, and each gets active targets for its
        // GameObject fields.
        for (int i = 1; i <= checkpointTargets[level]; i++)
            Targets(Trigger("checkpoint " + i, checkpointClass), true);
        Targets(Trigger("bonus", typeof(bonus)), true);
        Trigger("coin", typeof(CoinPickup));
        // This is the only object tagged Metal; its collider lets it be the second object of
        // enter, stay or exit.
        Make("metal", "Metal").AddComponent<Collider>();
        game.Payload = Make("payload").AddComponent<Rigidbody>();
        game.Laps = (LapCounter)Trigger("finish", typeof(LapCounter));

        Transform path = Make("path").transform;
        // Transforms do not follow their parents here, so each position is set outright: the path
        // at z 20 and the waypoints at z 40, 60 and 80.
        path.position = new Vector3(0, 0, 20);
        for (int i = 1; i <= 3; i++)
        {
            Transform waypoint = Make("waypoint " + i).transform;
            waypoint.parent = path;
            waypoint.position = new Vector3(0, 0, 20 + 20 * i);
        }
        // The names AI1 and AI2 are the ones LapCounter compares with a car's root name.
        AICar("AI1", -3, path);
        AICar("AI2", 3, path);
        AIBrakeSector sector = (AIBrakeSector)Trigger("brake sector", typeof(AIBrakeSector));
        sector.maxBreakTorque = 200;
        sector.minCarSpeed = 40;
        Make("detector").AddComponent<AICarDetector>();

        Make("mover").AddComponent<movement>();
        Make("mover 1").AddComponent<movement1>();
        Make("mover 2").AddComponent<movement2>();
        Make("mover 3").AddComponent<movement3>();
        Make("slider").AddComponent<MoveRight>();
        // The gate and group targets start inactive; the pair and ten targets start active.
        Targets(Trigger("gate", typeof(ActivateOnTrigger)), false);
        Targets(Trigger("group", typeof(ObjectGroupActivator)), false);
        Targets(Trigger("pair", typeof(DualObjectDeactivator)), true);
        Targets(Trigger("ten", typeof(TenObjectDeactivator)), true);
    }

    static CarControl Car(string name, float x, bool player)
    {
        GameObject car = Make(name, "PlayerCar");
        car.transform.position = new Vector3(x, 0, 0);
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>();
        CarControl control = car.AddComponent<CarControl>();
        car.AddComponent<CarSettings>();
        CarCameras cameras = car.AddComponent<CarCameras>();
        if (player)
        {
            // Child puts the look-at point at the car's position, and it stays there when the car
            // moves.
            cameras.CameraLookAtPoint = Child(car, name + " look-at").transform;
            car.AddComponent<CarDamage>();
            car.AddComponent<AudioSource>();
            car.AddComponent<boat>();
        }
        return control;
    }

    static void AICar(string name, float x, Transform path)
    {
        GameObject car = Make(name, "AI");
        car.transform.position = new Vector3(x, 0, 0);
        car.AddComponent<Collider>();
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        AICarScript ai = car.AddComponent<AICarScript>();
        ai.isControll = true;
        ai.pathGroup = path;
        // Five gear ratios, from 40 to 200 in steps of 40.
        ai.gearRatio = new[] { 40, 80, 120, 160, 200 };
        // The wheels are children, so the host's rpm command on AI1 reaches all four through
        // GetComponentsInChildren.
        ai.wheelFL = Child(car, name + " wheel FL").AddComponent<WheelCollider>();
        ai.wheelFR = Child(car, name + " wheel FR").AddComponent<WheelCollider>();
        ai.wheelRL = Child(car, name + " wheel RL").AddComponent<WheelCollider>();
        ai.wheelRR = Child(car, name + " wheel RR").AddComponent<WheelCollider>();
        ai.breakingMesh = Child(car, name + " brake light").AddComponent<Renderer>();
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        // Creating the GameObject is enough to add it to Engine.objects.
        return new GameObject(name) { tag = tag };
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject child = Make(name);
        // The child starts at its parent's position but does not move with it afterwards.
        child.transform.parent = parent.transform;
        child.transform.position = parent.transform.position;
        return child;
    }

    static Component Trigger(string name, Type script)
    {
        GameObject trigger = Make(name);
        trigger.AddComponent<Collider>();
        // The collider is added first, then the script, which is returned so callers can cast it
        // to its own type.
        return trigger.AddComponent(script);
    }

    static GUITexture Pad(string name, float x)
    {
        GUITexture pad = Make(name).AddComponent<GUITexture>();
        // Each pad is a 160 by 160 square on the bottom edge, with x as its left side in pixels.
        pad.pixelInset = new Rect(x, 0, 160, 160);
        return pad;
    }

    static GUISkin Skin(string name, int styles)
    {
        // Style i is named customStyles[i], which is the name a GUI button with empty text shows
        // in the GUI stub.
        return new GUISkin { name = name, customStyles = Enumerable.Range(0, styles).Select(i => new GUIStyle { name = "customStyles[" + i + "]" }).ToArray() };
    }

    /// <summary>Gives each GameObject field of the script an object of its own, such as "ten object 3".</summary>
    static void Targets(Component script, bool active)
    {
        // n counts only GameObject fields, so the numbers run 1, 2, 3 even when other fields come
        // between; DeclaredOnly skips inherited fields such as gameObject.
        int n = 0;
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            if (field.FieldType == typeof(GameObject))
            {
                // script.name is its object's name, so the second target of checkpoint 4 is named
                // checkpoint 4 object 2.
                GameObject target = Make(script.name + " object " + ++n);
                target.SetActive(active);
                field.SetValue(script, target);
            }
    }

    /// <summary>Blank placeholders for the art and sounds: each named after its field, or its object for a source's clip.</summary>
    static void Dress()
    {
        // Placeholders are not GameObjects, so Engine.objects does not change while this loop
        // walks it.
        foreach (GameObject o in Engine.objects)
            foreach (Component c in o.GetComponents(typeof(Component)))
            {
                if (c is AudioSource source)
                    source.clip = new AudioClip { name = o.name };
                foreach (FieldInfo field in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    if (field.GetValue(c) == null && (field.FieldType == typeof(Texture) || field.FieldType == typeof(AudioClip) || field.FieldType == typeof(Material)))
                    {
                        // The placeholder is built with its parameterless constructor and named
                        // after the field, so a null Texture field called icon gets a Texture
                        // named icon.
                        Object placeholder = (Object)Activator.CreateInstance(field.FieldType);
                        placeholder.name = field.Name;
                        field.SetValue(c, placeholder);
                    }
            }
    }
}
