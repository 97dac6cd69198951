// Stand-in for Unity's engine components (Animator, AudioSource, Camera, Canvas, renderers, ParticleSystem, Rigidbody2D, colliders): values held, nothing drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Engine components that move on every frame (Animator states, Rigidbody2D bodies) ride the player loop's Tick.
    internal interface ITicking
    {
        void Advance(float deltaTime);
    }

    internal static class ComponentTicks
    {
        private static readonly List<Component> components = new List<Component>();

        static ComponentTicks()
        {
            PlayerLoop.Tick += Run;
        }

        internal static void Add(Component c)
        {
            components.Add(c);
        }

        private static void Run()
        {
            foreach (Component c in components.ToList())
            {
                if (c == null)
                {
                    components.Remove(c);
                }
                else if (c.gameObject != null && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled))
                {
                    ((ITicking)c).Advance(Time.deltaTime);
                }
            }
        }
    }

    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public class AnimatorControllerParameter
    {
        public string name { get; internal set; }
        public int nameHash { get; internal set; }
        public AnimatorControllerParameterType type { get; internal set; }
    }

    public struct AnimatorStateInfo
    {
        private readonly string stateName;

        internal AnimatorStateInfo(string stateName)
        {
            this.stateName = stateName ?? "";
        }

        public bool IsName(string name)
        {
            return name == stateName || name == "Base Layer." + stateName;
        }
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateUpdate(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }

        public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
        }
    }

    // Parameters are the names set so far. A trigger plays the state its controller's transition names (without one, the
    // state of the same name) at the animator's next frame and that state ends at the frame after (a one-shot clip);
    // Play(state) enters a state that stays.
    // State machine behaviours (GetBehaviour<T>) get OnStateEnter/OnStateUpdate/OnStateExit for every state.
    public class Animator : Behaviour, ITicking
    {
        private readonly List<AnimatorControllerParameter> parameterList = new List<AnimatorControllerParameter>();
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();
        private readonly List<StateMachineBehaviour> stateBehaviours = new List<StateMachineBehaviour>();
        private string currentState = "";
        private string pendingTrigger;
        private bool currentIsOneShot;

        public Animator()
        {
            ComponentTicks.Add(this);
        }

        /// <summary>
        /// Speed is only stored and Advance never reads it, while Unity scales playback by it.
        /// </summary>
        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        /// <summary>
        /// Always true in this stub, even with no controller. Unity gives false until the animator
        /// has a valid, initialized controller.
        /// </summary>
        public bool isInitialized
        {
            get { return true; }
        }

        public AnimatorControllerParameter[] parameters
        {
            get { return parameterList.ToArray(); }
        }

        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in System.Text.Encoding.UTF8.GetBytes(name))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
                }
            }
            return unchecked((int)~crc);
        }

        public void SetBool(string name, bool value)
        {
            Set(name, AnimatorControllerParameterType.Bool, value);
        }

        public void SetFloat(string name, float value)
        {
            Set(name, AnimatorControllerParameterType.Float, value);
        }

        public float GetFloat(string name)
        {
            return values.TryGetValue(name, out object v) && v is float f ? f : 0f;
        }

        public void SetInteger(string name, int value)
        {
            Set(name, AnimatorControllerParameterType.Int, value);
        }

        public int GetInteger(string name)
        {
            return values.TryGetValue(name, out object v) && v is int i ? i : 0;
        }

        public void SetTrigger(string name)
        {
            Set(name, AnimatorControllerParameterType.Trigger, true);
            pendingTrigger = name;
        }

        public void SetTrigger(int id)
        {
            AnimatorControllerParameter p = parameterList.FirstOrDefault(x => x.nameHash == id);
            if (p != null)
            {
                SetTrigger(p.name);
            }
        }

        public void ResetTrigger(string name)
        {
            Set(name, AnimatorControllerParameterType.Trigger, false);
            if (pendingTrigger == name)
            {
                pendingTrigger = null;
            }
        }

        public void Play(string stateName)
        {
            pendingTrigger = null;
            EnterState(stateName, false);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(currentState);
        }

        /// <summary>
        /// A missing behaviour is created and kept, so this never returns null. Unity returns null
        /// when no state machine behaviour of that type is found.
        /// </summary>
        public T GetBehaviour<T>() where T : StateMachineBehaviour
        {
            T found = stateBehaviours.OfType<T>().FirstOrDefault();
            if (found == null)
            {
                found = (T)ScriptableObject.CreateInstance(typeof(T));
                stateBehaviours.Add(found);
            }
            return found;
        }

        // Evaluates the animator now, by the given time step.
        public void Update(float deltaTime)
        {
            ((ITicking)this).Advance(deltaTime);
        }

        void ITicking.Advance(float deltaTime)
        {
            if (pendingTrigger != null)
            {
                string trigger = pendingTrigger;
                pendingTrigger = null;
                values[trigger] = false;
                string state;
                if (runtimeAnimatorController == null || !runtimeAnimatorController.triggerStates.TryGetValue(trigger, out state))
                {
                    state = trigger;
                }
                EnterState(state, true);
            }
            else if (currentState != "" && currentIsOneShot)
            {
                EnterState("", false);
            }
            else if (currentState != "")
            {
                var info = new AnimatorStateInfo(currentState);
                foreach (StateMachineBehaviour b in stateBehaviours.ToList())
                {
                    Messages.Guard(() => b.OnStateUpdate(this, info, 0));
                }
            }
        }

        private void EnterState(string state, bool oneShot)
        {
            if (currentState != "")
            {
                var left = new AnimatorStateInfo(currentState);
                currentState = "";
                foreach (StateMachineBehaviour b in stateBehaviours.ToList())
                {
                    Messages.Guard(() => b.OnStateExit(this, left, 0));
                }
            }
            currentState = state ?? "";
            currentIsOneShot = oneShot;
            if (currentState != "")
            {
                var entered = new AnimatorStateInfo(currentState);
                foreach (StateMachineBehaviour b in stateBehaviours.ToList())
                {
                    Messages.Guard(() => b.OnStateEnter(this, entered, 0));
                }
            }
        }

        private void Set(string name, AnimatorControllerParameterType type, object value)
        {
            if (!values.ContainsKey(name))
            {
                parameterList.Add(new AnimatorControllerParameter { name = name, nameHash = StringToHash(name), type = type });
            }
            values[name] = value;
        }
    }

    // isPlaying stays true for the clip's length of simulated time after Play (or until Stop), always while looping.
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip audioClip;
        [SerializeField] private float audioVolume = 1f;
        private double endTime = -1;
        private double pausedLeft = -1;

        public AudioClip clip
        {
            get { return audioClip; }
            set { audioClip = value; }
        }

        public float volume
        {
            get { return audioVolume; }
            set { audioVolume = Mathf.Clamp01(value); }
        }

        public bool loop { get; set; }

        public bool isPlaying
        {
            get { return endTime >= 0 && (loop || Time.time < endTime); }
        }

        public void Play()
        {
            pausedLeft = -1;
            endTime = audioClip != null ? Time.time + audioClip.length : -1;
        }

        public void Stop()
        {
            endTime = -1;
            pausedLeft = -1;
        }

        public void Pause()
        {
            if (isPlaying)
            {
                pausedLeft = endTime - Time.time;
                endTime = -1;
            }
        }

        /// <summary>
        /// Both overloads do nothing and leave isPlaying unchanged. Unity plays the clip once
        /// without replacing the source's clip.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class Camera : Behaviour
    {
        [SerializeField] private float size = 5f;

        public float orthographicSize
        {
            get { return size; }
            set { size = value; }
        }

        // The first enabled camera tagged MainCamera, else the first enabled camera of the scene.
        public static Camera main
        {
            get
            {
                Camera[] cameras = FindObjectsOfType<Camera>();
                // Falling back to any camera is particular to this stub. Unity gives null when no
                // enabled camera is tagged MainCamera.
                return cameras.FirstOrDefault(c => c.CompareTag("MainCamera")) ?? cameras.FirstOrDefault();
            }
        }
    }

    public class Canvas : Behaviour
    {
        public int sortingOrder { get; set; }

        public static void ForceUpdateCanvases()
        {
        }
    }

    public class CanvasGroup : Component
    {
        [SerializeField] private float groupAlpha = 1f;

        public float alpha
        {
            get { return groupAlpha; }
            set { groupAlpha = Mathf.Clamp01(value); }
        }

        public bool blocksRaycasts { get; set; } = true;
        public bool interactable { get; set; } = true;
    }

    public class Renderer : Component
    {
        [SerializeField] private Material rendererMaterial;

        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }

        public Material material
        {
            // Returns the stored material itself, creating one when none is set. Unity's material
            // gives each renderer its own copy of a shared material.
            get { return rendererMaterial ?? (rendererMaterial = new Material()); }
            set { rendererMaterial = value; }
        }

    }

    public class SpriteRenderer : Renderer
    {
        [SerializeField] private Sprite rendererSprite;
        [SerializeField] private Color rendererColor = Color.white;

        public Sprite sprite
        {
            get { return rendererSprite; }
            set { rendererSprite = value; }
        }

        public Color color
        {
            get { return rendererColor; }
            set { rendererColor = value; }
        }

    }

    public class MeshRenderer : Renderer
    {
    }

    // Positions grow to fit the highest index set (the prefab's count is not known).
    public class LineRenderer : Renderer
    {
        private readonly List<Vector3> positions = new List<Vector3> { Vector3.zero, Vector3.zero };

        public Color startColor { get; set; } = Color.white;
        public Color endColor { get; set; } = Color.white;
        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;

        public int positionCount
        {
            get { return positions.Count; }
            set
            {
                while (positions.Count < value)
                {
                    positions.Add(Vector3.zero);
                }
                if (positions.Count > value)
                {
                    positions.RemoveRange(value, positions.Count - value);
                }
            }
        }

        /// <summary>
        /// Unity logs an error for an index past positionCount instead of growing the list.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            if (index >= positions.Count)
            {
                positionCount = index + 1;
            }
            positions[index] = position;
        }

        public void SetColors(Color start, Color end)
        {
            startColor = start;
            endColor = end;
        }

        public void SetWidth(float start, float end)
        {
            startWidth = start;
            endWidth = end;
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public void Clear()
        {
        }
    }

    // A body without gravity or collisions: forces and impulses change the velocity, drag slows it, and each frame
    // the transform moves by velocity * deltaTime.
    public class Rigidbody2D : Component, ITicking
    {
        private Vector2 force;

        public Rigidbody2D()
        {
            ComponentTicks.Add(this);
        }

        public Vector2 velocity { get; set; }
        public float drag { get; set; }
        public float mass { get; set; } = 1f;

        public void AddForce(Vector2 force)
        {
            AddForce(force, ForceMode2D.Force);
        }

        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (mode == ForceMode2D.Impulse)
            {
                velocity += force / mass;
            }
            else
            {
                this.force += force;
            }
        }

        /// <summary>
        /// Runs once per frame with Time.deltaTime, whereas Unity steps 2D physics on the fixed
        /// timestep. For example, force (2,0) on mass 1 over a 0.5 s frame with no drag gives
        /// velocity (1,0) and moves the transform 0.5 along x.
        /// </summary>
        void ITicking.Advance(float deltaTime)
        {
            Vector2 v = velocity + force / mass * deltaTime;
            force = Vector2.zero;
            v *= 1f / (1f + deltaTime * drag);
            velocity = v;
            if (v.sqrMagnitude > 0f)
            {
                transform.position += (Vector3)(v * deltaTime);
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider
    {
    }
}

namespace UnityEngine.Rendering
{
    public sealed class SortingGroup : Behaviour
    {
        public int sortingOrder { get; set; }
    }
}
