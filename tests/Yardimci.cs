using UnityEngine;
using Xunit;

// The network, the master list and the backend are shared by the process: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Yardimci
{
    public static World Dunya(string ad = "test")
    {
        var w = new World(ad);
        w.MakeCurrent();
        return w;
    }

    // Steps the world for the given seconds of game time.
    public static void Adim(this World w, float saniye, float dt = 0.1f)
    {
        for (float t = 0; t < saniye - 1e-4f; t += dt) w.Step(dt);
        w.MakeCurrent();
    }

    public static T Nesne<T>(string ad) where T : Component, new()
    {
        return new GameObject(ad).AddComponent<T>();
    }
}
