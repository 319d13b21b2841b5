// Stand-in for the Marmoset Skyshop plugin's mset.SkyManager and mset.Sky: Get() returns the
// scene's sky manager (making one if there is none), whose GlobalSky the scene may set; Apply has
// nothing to draw.
using UnityEngine;

namespace mset
{
    public class SkyManager : MonoBehaviour
    {
        public Sky GlobalSky;

        public static SkyManager Get()
        {
            GameObject found = GameObject.Find("SkyManager");
            SkyManager manager = found != null ? found.GetComponent<SkyManager>() : null;
            return manager != null ? manager : new GameObject("SkyManager").AddComponent<SkyManager>();
        }
    }

    public class Sky : MonoBehaviour
    {
        public float MasterIntensity = 1f;

        public void Apply()
        {
        }
    }
}
