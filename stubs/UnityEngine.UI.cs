// Plain stand-in for the Unity engine, written for this project so that its scripts build and run on
// .NET. It is not Unity's code: the UI components (and the TMPro and EventSystems types the scripts
// use) keep the state that the scripts set and read; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour { public Color color = Color.white; }

    public class Image : Graphic
    {
        Sprite overrideSpriteValue;
        public Sprite sprite;
        public Sprite overrideSprite { get => overrideSpriteValue ?? sprite; set => overrideSpriteValue = value; }
    }

    public class Text : Graphic { public string text = ""; public int fontSize = 14; }

    public class Selectable : Behaviour { public bool interactable = true; }

    public class Button : Selectable { }

    public class InputField : Selectable { public string text = ""; }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.UI.Graphic { public string text = ""; public float fontSize = 36; }
    public class TextMeshProUGUI : TMP_Text { }
    public class TMP_InputField : UnityEngine.UI.Selectable { public string text = ""; }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public Camera pressEventCamera;
    }
    public interface IEventSystemHandler { }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
}

namespace UnityEngine.AI
{
    // Walks its transform straight to the destination at its speed each frame.
    public class NavMeshAgent : MonoBehaviour
    {
        Vector3 target;
        bool hasTarget;
        public float speed = 3.5f;
        public Vector3 velocity { get; set; }
        public Vector3 destination { get => hasTarget ? target : transform.position; set { target = value; hasTarget = true; } }
        void Update()
        {
            if (!hasTarget) { velocity = Vector3.zero; return; }
            Vector3 before = transform.position;
            transform.position = Vector3.MoveTowards(before, target, speed * Time.deltaTime);
            velocity = Time.deltaTime > 0 ? (transform.position - before) / Time.deltaTime : Vector3.zero;
        }
    }
}

// Only imported by the scripts; nothing in them is used.
namespace DG.Tweening { internal static class Imported { } }
namespace UnityEngine.UIElements { internal static class Imported { } }
