// A stand-in for the Unity engine, not Unity: the frame step that the host calls, plain box physics, and the engine's static services.
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float Step = 0.02f;
        public static readonly List<GameObject> objects = new();
        internal static double now;
        internal static readonly List<Timer> timers = new();
        static readonly List<(GameObject target, double due)> doomed = new();
        static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new();

        internal class Timer
        {
            public MonoBehaviour script;
            public string method;
            public double due, repeat;
        }

        public static void Frame()
        {
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Send(script, "Start");
            }
            if (Time.timeScale > 0f)
            {
                scripts.ForEach(s => Send(s, "FixedUpdate"));
                Physics();
            }
            scripts.ForEach(s => Send(s, "Update"));
            now += 0.02 * Time.timeScale;
            foreach (var timer in timers.ToList())
            {
                if (!objects.Contains(timer.script.gameObject))
                    timers.Remove(timer);
                else if (timer.due <= now + 1e-6)
                {
                    if (timer.repeat > 0)
                        timer.due += timer.repeat;
                    else
                        timers.Remove(timer);
                    Send(timer.script, timer.method);
                }
            }
            foreach (var d in doomed.Where(d => d.due <= now + 1e-6).ToList())
            {
                doomed.Remove(d);
                d.target.transform.parent?.children.Remove(d.target.transform);
                Remove(d.target);
            }
            Input.EndFrame();
            if (SceneManagement.SceneManager.pending >= 0)
                SceneManagement.SceneManager.LoadScene(SceneManagement.SceneManager.pending);
        }

        public static GameObject Prefab(GameObject o)
        {
            Remove(o);
            return o;
        }

        internal static void Clear()
        {
            objects.ToList().ForEach(Remove);
            timers.Clear();
            doomed.Clear();
            touching.Clear();
        }

        internal static void Destroy(GameObject o, float t) => doomed.Add((o, now + t));

        static void Remove(GameObject o)
        {
            objects.Remove(o);
            o.transform.children.ToList().ForEach(c => Remove(c.gameObject));
        }

        internal static GameObject Clone(GameObject original, Vector3 position)
        {
            var map = new Dictionary<object, object>();
            var copy = Copy(original, map);
            copy.name += "(Clone)";
            copy.transform.position = position;
            foreach (var c in map.Values.OfType<Component>())
                foreach (var f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                    if (f.GetValue(c) is object v && map.TryGetValue(v, out var mapped))
                        f.SetValue(c, mapped);
            return copy;
        }

        static GameObject Copy(GameObject o, Dictionary<object, object> map)
        {
            var copy = new GameObject(o.name) { tag = o.tag };
            map[o] = copy;
            map[o.transform] = copy.transform;
            copy.transform.localPosition = o.transform.localPosition;
            foreach (var c in o.components.Skip(1))
            {
                var k = c.Copy();
                k.gameObject = copy;
                if (k is MonoBehaviour m)
                    m.started = false;
                copy.components.Add(k);
                map[c] = k;
            }
            foreach (var child in o.transform.children)
                Copy(child.gameObject, map).transform.SetParent(copy.transform);
            return copy;
        }

        static void Physics()
        {
            var boxes = objects.Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();
            foreach (var body in objects.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList())
            {
                body.velocity.y -= 9.81f * Step;
                body.transform.position += new Vector3(body.velocity.x * Step, body.velocity.y * Step);
                var box = body.GetComponent<BoxCollider2D>();
                var hits = boxes.Where(b => b != box && !b.isTrigger && Overlap(box, b)).ToList();
                if (hits.Count == 0)
                    continue;
                var p = body.transform.position;
                // Any blocking overlap, from any side, puts the body on top of the highest box it
                // hits and zeroes its velocity, and only OnCollisionStay2D is sent. Unity pushes
                // bodies apart along the contact and also sends OnCollisionEnter2D and
                // OnCollisionExit2D.
                body.transform.position = new Vector3(p.x, hits.Max(h => h.transform.position.y + h.size.y / 2) + box.size.y / 2, p.z);
                body.velocity = new Vector2(0f, 0f);
                foreach (var other in hits)
                {
                    Send(body.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = other.gameObject });
                    Send(other.gameObject, "OnCollisionStay2D", new Collision2D { gameObject = body.gameObject });
                }
            }
            var overlapping = new HashSet<(BoxCollider2D, BoxCollider2D)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    var (a, b) = (boxes[i], boxes[j]);
                    // Only OnTriggerEnter2D is sent, once when a pair starts to overlap, and it is
                    // sent even with no Rigidbody2D. Unity also sends stay and exit messages and
                    // needs a Rigidbody2D on one side.
                    if ((a.isTrigger || b.isTrigger) && Overlap(a, b) && overlapping.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            touching = overlapping;
        }

        static bool Overlap(BoxCollider2D a, BoxCollider2D b)
        {
            Vector3 p = a.transform.position, q = b.transform.position;
            return Math.Abs(p.x - q.x) < (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) < (a.size.y + b.size.y) / 2;
        }

        static void Send(GameObject o, string message, object arg)
        {
            foreach (var script in o.components.OfType<MonoBehaviour>().ToList())
                Send(script, message, arg);
        }

        static void Send(MonoBehaviour script, string message, params object[] args)
        {
            var m = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float time => (float)Engine.now;
        /// <summary>
        /// This is always one fixed step scaled by timeScale, also in Update, where Unity gives the
        /// real time since the last frame.
        /// </summary>
        public static float deltaTime => Engine.Step * timeScale;
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new(), down = new();

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        public static void Press(KeyCode key)
        {
            if (held.Add(key))
                down.Add(key);
        }

        public static void Release(KeyCode key)
        {
            held.Remove(key);
        }

        internal static void EndFrame()
        {
            down.Clear();
        }
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Assets/Resources under the current directory and knows only .txt and .mat files,
        /// where Unity loads assets packed into the build.
        /// </summary>
        public static Object Load(string path)
        {
            var file = "Assets/Resources/" + path;
            if (File.Exists(file + ".txt"))
                return new TextAsset { name = path, text = File.ReadAllText(file + ".txt") };
            if (File.Exists(file + ".mat"))
                return new Material { name = path };
            return null;
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Gives the current directory, where Unity gives a per-user data folder.
        /// </summary>
        public static string persistentDataPath => Directory.GetCurrentDirectory();
        public static void Quit() => quitting?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static readonly Dictionary<int, Action> builders = new();
        internal static int pending = -1;

        public static void LoadSceneAsync(int sceneBuildIndex) => pending = sceneBuildIndex;

        /// <summary>
        /// Builds the scene at once, where Unity finishes a LoadScene call in the next frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            pending = -1;
            Engine.Clear();
            builders[sceneBuildIndex]();
        }
    }
}
