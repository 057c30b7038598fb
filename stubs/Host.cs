// Stand-in for Unity, not Unity itself: the host's side, which plays frames of a scene as Unity's player loop would.
using System.Collections;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        class Running
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        static readonly List<Running> coroutines = new List<Running>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;

        /// <summary>Set by Application.Quit: the host should stop playing.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Starts afresh: every object is gone, time and input are reset and sceneName is the active scene.</summary>
        public static void Reset(string sceneName)
        {
            foreach (GameObject g in GameObject.all.ToList()) Object.Destroy(g);
            coroutines.Clear();
            Time.fixedTime = 0;
            Input.Reset();
            QuitRequested = false;
            SceneManager.LoadScene(sceneName);
        }

        /// <summary>One frame: Start where due, Update, the rigidbodies move, the coroutines step, and the
        /// scene left by a LoadScene is unloaded.</summary>
        public static void Frame(float deltaTime = 1 / 60f)
        {
            frameCount++;
            Time.deltaTime = deltaTime;
            Time.fixedTime += deltaTime;
            Input.NextFrame();
            List<MonoBehaviour> behaviours = GameObject.all.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList()).ToList();
            foreach (MonoBehaviour mb in behaviours)
            {
                if (mb.started || !Live(mb)) continue;
                mb.started = true;
                Call(mb, "Start");
            }
            foreach (MonoBehaviour mb in behaviours)
                if (mb.started && Live(mb)) Call(mb, "Update");
            foreach (GameObject g in GameObject.all.Where(g => g.activeInHierarchy))
                if (g.GetComponent<Rigidbody2D>() is Rigidbody2D rb) g.transform.position += (Vector3)rb.velocity * deltaTime;
            foreach (Running r in coroutines.ToList())
            {
                if (!r.owner || !r.owner.gameObject.activeInHierarchy) coroutines.Remove(r);
                else if (frameCount > r.frame && Time.fixedTime >= r.resumeAt - 0.0001f && !Step(r)) coroutines.Remove(r);
            }
            foreach (GameObject g in GameObject.all.ToList())
                if (g.scene != SceneManager.active.handle && g.transform.parent == null) Object.Destroy(g);
        }

        /// <summary>Plays frames for the given seconds of game time.</summary>
        public static void Play(float seconds, float deltaTime = 1 / 60f)
        {
            for (int i = (int)Math.Round(seconds / deltaTime); i > 0; i--) Frame(deltaTime);
        }

        static bool Live(MonoBehaviour mb) => mb && mb.enabled && mb.gameObject.activeInHierarchy;

        static void Call(MonoBehaviour mb, string name)
        {
            (Type, string) key = (mb.GetType(), name);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try { m?.Invoke(mb, null); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Running r = new Running { owner = owner, body = body };
            if (Step(r)) coroutines.Add(r);
            return new Coroutine();
        }

        /// <summary>Runs the body up to its next yield and notes when it resumes; false once it has ended.</summary>
        static bool Step(Running r)
        {
            try
            {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                return false;
            }
            r.frame = frameCount;
            r.resumeAt = Time.fixedTime + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }
    }
}
