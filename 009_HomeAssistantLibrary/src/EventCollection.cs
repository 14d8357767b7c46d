/*
 * Keeps an ordered list of events in which no two entries share a Guid. Add and Insert refuse
 * duplicates by Guid, while Remove and IndexOf match on the object itself. The IPersistableObject
 * members give generic, Guid-based access and cast to IEvent before using the typed members. Sort
 * and the two purge methods rebuild or prune the list in place.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace HomeAssistantLibrary
{
    public class EventCollection : System.Collections.CollectionBase, IEventCollection
    {
        public EventCollection()
        {
        }
        public IPersistableObject GetByIndex(int index)
        {
            return this[index];
        }
        /// <summary>
        /// Scans in list order and returns the first entry whose Guid matches, or null when none
        /// does.
        /// </summary>
        public IPersistableObject GetObject(string guid)
        {
            foreach (IPersistableObject currentObject in this.List)
            {
                if (currentObject.Guid == guid)
                {
                    return currentObject;
                }
            }
            return null;
        }
        public int Add(IPersistableObject value)
        {
            return this.Add((IEvent)value);
        }
        public void Replace(IPersistableObject objectToRemove, IPersistableObject objectToAdd)
        {
            // The old entry is removed before the new one is inserted, so a replacement that keeps
            // the same Guid does not trip the duplicate check in Insert.
            int index = this.IndexOf((IEvent)objectToRemove);
            this.Remove((IEvent)objectToRemove);
            this.Insert(index, (IEvent)objectToAdd);
        }

        public IEvent this[int index]
        {
            get { return ((IEvent)List[index]); }
            set { List[index] = value; }
        }
        public int Add(IEvent value)
        {
            if (this.Contains(value))
            {
                throw new System.ArgumentException("Event object already exists in collection.");
            }
            return (List.Add(value));
        }

        /// <summary>
        /// Matching is by object equality, so a different instance that only shares the Guid stays
        /// in the list.
        /// </summary>
        public void Remove(IEvent value)
        {
            List.Remove(value);
        }

        public void Sort(EventSortField sortField, SortOrder sortOrder)
        {
            IEvent[] items;

            items = new IEvent[List.Count];
            // Sorting runs on a copy, and the list is then refilled in the comparer's order
            // through List.Add, which skips the duplicate check.
            List.CopyTo(items, 0);
            Array.Sort(items, new EventComparer(sortField, sortOrder));
            List.Clear();
            for (int i = 0; i <= items.GetUpperBound(0); i++)
            {
                List.Add(items[i]);
            }
        }

        public int PurgeExpired()
        {
            // Matches are gathered first and removed afterwards, because removing from List inside
            // its foreach would invalidate the enumerator.
            EventCollection purgeableEvents = new EventCollection();
            // Each entry is cast to IEventStatus while enumerating, so every item must implement
            // it.
            foreach (IEventStatus evt in List)
            {
                if (evt.IsExpired) purgeableEvents.Add((IEvent)evt);
            }
            foreach (IEvent evt in purgeableEvents)
            {
                Remove(evt);
            }
            // Returns the number removed; for example, 5 events with 2 expired leave 3 and return
            // 2.
            return purgeableEvents.Count;
        }

        public void PurgeAllInvalidForReminder()
        {
            EventCollection purgeableEvents = new EventCollection();
            foreach (IEventSchedule evt in List)
            {
                if (!evt.ShouldShowReminder)
                    purgeableEvents.Add((IEvent)evt);
            }
            foreach (IEvent evt in purgeableEvents)
            {
                Remove(evt);
            }
        }

        public int PublicCount
        {
            get
            {
                int count = 0;
                foreach (IEvent evt in List)
                {
                    if (evt.IsPublic) count++;
                }
                return count;
            }
        }

        /// <summary>
        /// PublicCount and PrivateCount always add up to Count, since each event falls into exactly
        /// one of them.
        /// </summary>
        public int PrivateCount
        {
            get
            {
                int count = 0;
                foreach (IEvent evt in List)
                {
                    if (!evt.IsPublic) count++;
                }
                return count;
            }
        }

        public int IndexOf(IEvent value)
        {
            return List.IndexOf(value);
        }

        public void Insert(int index, IEvent value)
        {
            if (this.Contains(value))
            {
                throw new System.ArgumentException("Event object already exists in collection.");
            }
            List.Insert(index, value);
        }

        /// <summary>
        /// Equality here is by Guid alone, so a separate instance with the same Guid counts as
        /// present.
        /// </summary>
        public bool Contains(IEvent value)
        {
            foreach (IEvent currentObject in this.List)
            {
                if (currentObject.Guid == value.Guid)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
