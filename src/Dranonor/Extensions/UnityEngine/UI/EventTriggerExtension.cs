/*
 * Adds entries to an EventTrigger's trigger list, with or without a duplicate check, and clears
 * that list.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;

namespace Dranonor.Extensions.UnityEngine.UI
{
    public static class EventTriggerExtension
    {

        public static void AddEventAction(this EventTrigger self,EventTriggerType eventType,global::UnityEngine.Events.UnityAction<BaseEventData> eventAction)
        {
            // Always appends a new entry, so repeated calls with one event type register several
            // entries.
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = eventType;
            entry.callback.AddListener(eventAction);
            self.triggers.Add(entry);
        }

        /// <summary>
        /// 重複チェック付きの追加
        /// </summary>
        public static void SetEventAction(this EventTrigger self,EventTriggerType eventType,global::UnityEngine.Events.UnityAction<BaseEventData> eventAction)
        {
            EventTrigger.Entry entry = new EventTrigger.Entry();
            entry.eventID = eventType;
            entry.callback.AddListener(eventAction);

            // The entry is added only when no entry for this event type exists yet; otherwise the
            // new listener is discarded rather than merged into the existing entry.
            if (self.triggers.FirstOrDefault(x => x.eventID == eventType) == null)
            {
                self.triggers.Add(entry);            
            }
            
        }

        public static void RemoveAllListener(this EventTrigger self)
        {
            // Removes every entry, not just the listeners of one event type.
            self.triggers.Clear();
        }
    }
}
