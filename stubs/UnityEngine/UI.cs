// Stand-in for Unity's UI package and event system: widgets keep their values so the host can
// read them; buttons are pressed by the host calling the wired method.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour { }
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }
        public GameObject currentSelectedGameObject { get; set; }
        void OnEnable() { if (current == null) current = this; }
        void OnDisable() { if (current == this) current = null; }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction a) => calls.Add(a);
        public void Invoke() { foreach (var c in calls.ToArray()) c(); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
        public virtual void SetNativeSize() { }
    }
    public class MaskableGraphic : Graphic { }
    public class Text : MaskableGraphic { public string text = ""; public int fontSize = 14; }
    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public float fillAmount = 1f;
        /// <summary>
        /// This sizes to the whole texture, whereas Unity's Image sizes to the sprite's own rect
        /// scaled by pixels per unit.
        /// </summary>
        public override void SetNativeSize() { if (sprite?.texture != null && transform is RectTransform r) r.sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height); }
    }
    public class RawImage : MaskableGraphic
    {
        public Texture texture;
        public override void SetNativeSize() { if (texture != null && transform is RectTransform r) r.sizeDelta = new Vector2(texture.width, texture.height); }
    }
    public class Selectable : UIBehaviour { public bool interactable = true; }
    public class Button : Selectable { public Events.UnityEvent onClick = new Events.UnityEvent(); }
    public class Toggle : Selectable { public bool isOn; }
    public class Slider : Selectable { public float value; }
    public class InputField : Selectable { public string text = ""; }
}
