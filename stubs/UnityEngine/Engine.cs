// Stand-in for the Unity engine: the engine's scene loading and frame loop, which the host drives.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Engine
    {
        public static System.Action<int> sceneBuilder;
        internal static List<Component> live = new List<Component>();
        static int frames;

        internal static void Load(int level)
        {
            live.Clear();
            sceneBuilder(level);
            Each(new List<Component>(live), script => script.Call("Awake"));
        }

        public static void Frame()
        {
            List<Component> now = new List<Component>(live);
            Each(now, script =>
            {
                if (!script.started)
                {
                    script.started = true;
                    script.Call("Start");
                }
            });
            // Every frame runs exactly one fixed step here, where Unity may run none or several
            // per frame.
            Each(now, script => script.Call("FixedUpdate"));
            foreach (Component component in now)
            {
                Rigidbody body = component as Rigidbody;
                if (body != null && Runs(body))
                {
                    // Bodies move by velocity alone, whereas Unity's physics also applies gravity
                    // and collisions.
                    body.transform.position = body.transform.position + body.velocity * Time.fixedDeltaTime;
                }
            }
            Each(now, script => script.Call("Update"));
            frames++;
            Time.time = frames * Time.fixedDeltaTime;
            Each(now, script => script.RunInvokes());
        }

        public static void Run(float seconds)
        {
            int count = (int)System.Math.Round(seconds / Time.fixedDeltaTime);
            for (int i = 0; i < count; i++)
            {
                Frame();
            }
        }

        static void Each(List<Component> now, System.Action<MonoBehaviour> call)
        {
            foreach (Component component in now)
            {
                MonoBehaviour script = component as MonoBehaviour;
                if (script != null && Runs(script))
                {
                    call(script);
                }
            }
        }

        static bool Runs(Component component)
        {
            return live.Contains(component) && component.gameObject.activeInHierarchy;
        }

        internal static void Forget(GameObject gameObject)
        {
            live.RemoveAll(component => component.gameObject == gameObject);
            foreach (Transform child in gameObject.transform)
            {
                Forget(child.gameObject);
            }
        }
    }
}
