/*
 * Turns the event system's pointer down, up and click callbacks on a GameObject into C# events
 * that pass that GameObject. Get returns the object's existing listener or adds one, so repeated
 * calls share one component and its subscribers.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace ClientLogic
{
    /// <summary>
    /// Passes the pointer's down, up and click on its object to plain events.
    /// </summary>
    public class UGUIEventListener : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerClickHandler
    {
        public event Action<GameObject> MyOnDown;
        public event Action<GameObject> MyOnUp;
        public event Action<GameObject> MyOnClick;

        public static UGUIEventListener Get(GameObject go)
        {
            UGUIEventListener listener = go.GetComponent<UGUIEventListener>();
            // Adding a component only when none exists keeps handlers registered through earlier
            // Get calls attached.
            if (listener == null)
            {
                listener = go.AddComponent<UGUIEventListener>();
            }
            return listener;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // An event with no subscribers is null, so each callback checks before raising it.
            if (MyOnDown != null)
            {
                MyOnDown(gameObject);
            }
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (MyOnUp != null)
            {
                MyOnUp(gameObject);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (MyOnClick != null)
            {
                MyOnClick(gameObject);
            }
        }
    }
}
