// Replacement for the Anti-Cheat Toolkit (CodeStage.AntiCheat), which no registry serves:
// obscured types hold their value plainly, ObscuredPrefs keeps typed values in the current
// world's PlayerPrefs under keys of its own, each with a hash that reveals a value changed
// outside ObscuredPrefs when it is read, and the detectors watch for a loaded assembly or a
// game clock running ahead of the machine's. Nothing is encrypted.
using System;
using System.Diagnostics;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public struct ObscuredInt
    {
        readonly int deger;
        ObscuredInt(int v) { deger = v; }
        public static implicit operator ObscuredInt(int v) { return new ObscuredInt(v); }
        public static implicit operator int(ObscuredInt v) { return v.deger; }
        public override string ToString() { return deger.ToString(); }
    }

    public struct ObscuredFloat
    {
        readonly float deger;
        ObscuredFloat(float v) { deger = v; }
        public static implicit operator ObscuredFloat(float v) { return new ObscuredFloat(v); }
        public static implicit operator float(ObscuredFloat v) { return v.deger; }
        public override string ToString() { return deger.ToString(); }
    }

    public struct ObscuredVector3
    {
        readonly Vector3 deger;
        ObscuredVector3(Vector3 v) { deger = v; }
        public static implicit operator ObscuredVector3(Vector3 v) { return new ObscuredVector3(v); }
        public static implicit operator Vector3(ObscuredVector3 v) { return v.deger; }
    }

    [Serializable]
    public sealed class ObscuredString
    {
        readonly string deger;
        ObscuredString() { deger = ""; }
        ObscuredString(string v) { deger = v; }
        public static implicit operator ObscuredString(string v) { return new ObscuredString(v); }
        public static implicit operator string(ObscuredString v) { return v?.deger; }
        public override string ToString() { return deger; }
    }

    public static class ObscuredPrefs
    {
        const string On = "ObscuredPrefs:";
        public static Action onAlterationDetected;
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(On + key, value); Imzala(key, value); }
        public static int GetInt(string key) { Denetle(key); return PlayerPrefs.GetInt(On + key); }
        public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(On + key, value); Imzala(key, value); }
        public static float GetFloat(string key) { Denetle(key); return PlayerPrefs.GetFloat(On + key); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(On + key, value); Imzala(key, value); }
        public static string GetString(string key) { Denetle(key); return PlayerPrefs.GetString(On + key); }

        // The hash of what ObscuredPrefs itself wrote is kept beside the value.
        static string Ozet(string key, object value)
        {
            byte[] veri = System.Text.Encoding.UTF8.GetBytes(key + "=" + value?.GetType().Name + ":" + value);
            return Convert.ToHexString(System.Security.Cryptography.SHA256.HashData(veri));
        }

        static void Imzala(string key, object value) { PlayerPrefs.SetString(On + key + "#ozet", Ozet(key, value)); }

        // A saved value whose hash is missing or differs was changed outside ObscuredPrefs.
        static void Denetle(string key)
        {
            if (World.Current.Tercihler.TryGetValue(On + key, out object value) && PlayerPrefs.GetString(On + key + "#ozet") != Ozet(key, value))
                onAlterationDetected?.Invoke();
        }
    }
}

namespace CodeStage.AntiCheat.Detectors
{
    // Calls back, once, in the frame after an assembly is loaded into the process.
    public static class InjectionDetector
    {
        public static void StartDetection(Action callback)
        {
            World w = World.Current;
            AssemblyLoadEventHandler yuklendi = null;
            yuklendi = (s, e) =>
            {
                AppDomain.CurrentDomain.AssemblyLoad -= yuklendi;
                w.Gelenler.Enqueue(callback);
            };
            AppDomain.CurrentDomain.AssemblyLoad += yuklendi;
        }
    }

    // Calls back, once, when the game clock has run more than a second ahead of the machine's.
    public static class SpeedHackDetector
    {
        public static void StartDetection(Action callback)
        {
            World w = World.Current;
            float oyunBaslangic = w.time;
            Stopwatch saat = Stopwatch.StartNew();
            Action kontrol = null;
            kontrol = () =>
            {
                if (w.time - oyunBaslangic <= saat.Elapsed.TotalSeconds + 1) return;
                w.KareSonu.Remove(kontrol);
                callback();
            };
            w.KareSonu.Add(kontrol);
        }
    }
}
