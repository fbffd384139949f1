using UnityEngine;

// Puts objects into the basket directly, as if they had fallen in (what BCGameObj queues on entering the basket).
public static class Basket
{
    // A new object of the id from the game's factory, caught on the next frame.
    public static GameObject Catch(int id)
    {
        GameObject go = BCGameWorld.ShareBCObjManger.BCGameObjFactory(id, new Vector3(0, 5, 0), Vector3.zero, Vector3.zero);
        Catch(go);
        return go;
    }

    public static void Catch(GameObject go)
    {
        BCGameWorld.Instance.DropQueue.Enqueue(go);
        // A 0.02 s wait, so the queued catch is handled before the caller asserts.
        Play.Do("wait 0.02");
    }
}
