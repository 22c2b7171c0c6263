/*
 * Checks the movement and prop scripts by running frames with keys held and comparing positions,
 * velocities and object counts. Each test builds only the objects it needs.
 */
using UnityEngine;
using Xunit;

public class PropTests : Play
{
    /// <summary>
    /// Vectors count as equal within a distance of 0.001, and a failure prints the actual vector.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.001, $"{actual.x}, {actual.y}, {actual.z}");

    [Fact]
    public void MoversMoveByTheirSpeedsAndFireKeepsItsRate()
    {
        var wasd = Make("Wasd");
        wasd.AddComponent<WasdMover>().speed = 2;
        var lr = Make("LR");
        lr.AddComponent<MoveLR>().speed = 2;
        var upDown = Make("UpDown");
        upDown.AddComponent<MoveUpDown>().speed = 2;
        var forward = Make("Forward");
        forward.transform.rotation = Quaternion.Euler(0, 90, 0);
        forward.AddComponent<MoveForward>().ZMove = 1;
        var spinner = Make("Spinner");
        spinner.AddComponent<SpinY>().Speed = 30;
        var follow = Make("Follow").AddComponent<FollowTransform>();
        follow.targetTransform = forward.transform;
        follow.faceForward = true;
        var shot = Engine.Prefab("Shot");
        shot.AddComponent<SelfDestruct>().des = 0.65;
        Make("Gun").AddComponent<fire>().projectile = shot;
        // Ten frames of 0.1 seconds at speed 2 move 2 units along each held axis. MoveForward is
        // expected to move 1 unit per frame, so its x is 10, and SpinY at 30 to turn 300 degrees,
        // giving (sin 300°, 0, cos 300°).
        Frames(10, "w", "d");
        Near(new Vector3(2, 0, 2), wasd.transform.position);
        Near(new Vector3(2, 0, 0), lr.transform.position);
        Near(new Vector3(0, 2, 0), upDown.transform.position);
        Near(new Vector3(10, 0, 0), forward.transform.position);
        Near(new Vector3(-0.866f, 0, 0.5f), spinner.transform.forward);
        Assert.Equal(forward.transform.position, follow.transform.position);
        Near(new Vector3(1, 0, 0), follow.transform.forward);

        Frames(1, "j");
        Assert.Equal(1, Count("Shot"));
        Frames(3, "j");
        Assert.Equal(1, Count("Shot"));
        // The first shot is made at frame 11 and is still there at frame 17, 0.6 seconds later.
        // Under 0.65 seconds of des, it is expected gone by frame 18.
        Frames(3, "j");
        Assert.Equal(2, Count("Shot"));
        Frames(1);
        Assert.Equal(1, Count("Shot"));
    }

    [Fact]
    public void DoorSlidesOpenAndShutOnQ()
    {
        var door = Make("Door").AddComponent<SlidingDoor>();
        door.OUTX = -1;
        Frames(1, "q");
        Frames(30);
        // The door starts at x = 0. It is expected within 0.06 of OUTX after 30 frames, and back
        // near 0 after the second q.
        Assert.InRange(door.transform.position.x, -1.06f, -1);
        Frames(1, "q");
        Frames(30);
        Assert.InRange(door.transform.position.x, 0, 0.06f);
    }

    [Fact]
    public void FiveEPressesLeaveDustWhereTheRockWas()
    {
        var rock = Make("Rock", 3);
        rock.AddComponent<RockBlockE>().dust = Engine.Prefab("Dust");
        for (int press = 1; press <= 5; press++)
        {
            Assert.NotNull(GameObject.Find("Rock"));
            Frames(1, "e");
            // A keyless frame follows each press, so GetKeyDown sees e as newly pressed:
            // Input.before holds the previous frame's keys.
            Frames(1);
        }
        Assert.Null(GameObject.Find("Rock"));
        Assert.Equal(3, GameObject.Find("Dust").transform.position.x);
    }

    [Fact]
    public void EnteringTheJumperPushesTheBoxUpOncePerEntry()
    {
        var box = Make("Box");
        var body = box.AddComponent<Rigidbody>();
        var jumper = Make("Jumper", 5);
        jumper.AddComponent<BoxJumper>().box = box;
        jumper.AddComponent<Collider>();
        var walker = Make("Walker");
        walker.AddComponent<Collider>();
        // The walker is 5 units from the jumper, beyond the touching distance of 0.5 + 0.5, so no
        // trigger fires.
        Frames(2);
        Assert.Equal(0, body.velocity.y);
        walker.transform.position = jumper.transform.position;
        // Staying inside for five frames still gives one push, because OnTriggerEnter fires only
        // when touching begins. The engine moves the box up by its velocity.
        Frames(5);
        Assert.Equal(1, body.velocity.y);
        Assert.True(box.transform.position.y > 0);
        walker.transform.position = new Vector3();
        // One frame apart clears the touching pair, so the next entry pushes again.
        Frames(1);
        walker.transform.position = jumper.transform.position;
        Frames(2);
        Assert.Equal(2, body.velocity.y);
    }
}
