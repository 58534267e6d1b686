// Stand-in for the Spine runtime (namespaces Spine and Spine.Unity): animation tracks with queues,
// loops, time scale and Start/Interrupt/Complete/Event callbacks, skins, and the coroutine wait
// for an animation's end. No art exists: each animation lasts a placeholder length and carries the
// placeholder events that the host's SkeletonDataAsset gives it. Each animation and skin started is
// printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
    public class Animation
    {
        public string name;
        public float duration;
        public string Name => name;
    }

    public class EventData
    {
        public string name;
        public string Name => name;
    }

    public class Event
    {
        public EventData Data;
    }

    public class TrackEntry
    {
        public Animation animation;
        public Animation Animation => animation;
        public bool loop;
        public TrackEntry next;
        internal float m_time;
        internal bool m_completed;
    }

    public class Skin
    {
        public string name;
        public string Name => name;
    }

    public class Skeleton
    {
        internal string m_owner;
        /// <summary>
        /// A new skeleton here reports a skin named default, while in Spine the Skin property stays
        /// null until a skin is set.
        /// </summary>
        public Skin Skin { get; private set; } = new Skin { name = "default" };

        public void SetSkin(string skinName)
        {
            if (Skin.name != skinName)
                Console.WriteLine($"skin {m_owner}: {skinName}");
            // Any name is accepted as a new skin here, while Spine's SetSkin(string) throws an
            // ArgumentException when the skeleton data has no skin of that name.
            Skin = new Skin { name = skinName };
        }

        /// <summary>
        /// Both setup-pose calls do nothing in this stub, while in Spine SetToSetupPose resets
        /// bones and slots and SetSlotsToSetupPose resets slots only.
        /// </summary>
        public void SetToSetupPose() { }
        public void SetSlotsToSetupPose() { }
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);
    public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

    public class AnimationState
    {
        private const string mk_empty = "<empty>";
        private readonly Dictionary<int, TrackEntry> md_tracks = new Dictionary<int, TrackEntry>();
        internal Spine.Unity.SkeletonAnimation m_owner;
        public float TimeScale = 1f;
        public event TrackEntryDelegate Start, Interrupt, Complete;
        public event TrackEntryEventDelegate Event;

        private TrackEntry f_NewEntry(int trackIndex, string animationName, bool loop)
        {
            // An animation name the data does not know gets the default length here, while Spine's
            // SetAnimation throws an ArgumentException for an unknown name.
            float duration = animationName == mk_empty ? 0f : m_owner.f_Data().f_Duration(animationName);
            return new TrackEntry { animation = new Animation { name = animationName, duration = duration }, loop = loop };
        }

        private void f_SetCurrent(int trackIndex, TrackEntry entry)
        {
            if (md_tracks.TryGetValue(trackIndex, out TrackEntry previous) && previous != null)
                Interrupt?.Invoke(previous);
            md_tracks[trackIndex] = entry;
            if (entry.animation.name != mk_empty)
                Console.WriteLine($"anim {m_owner.name}: {entry.animation.name}");
            Start?.Invoke(entry);
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            TrackEntry entry = f_NewEntry(trackIndex, animationName, loop);
            f_SetCurrent(trackIndex, entry);
            return entry;
        }

        /// <summary>
        /// Queues the animation behind the last entry of the track; it starts when that one ends
        /// (or ends its current loop).
        /// </summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            // The delay is ignored here, and a queued entry starts only when the one before it
            // ends, while Spine uses delay to set when the queued entry starts.
            TrackEntry last = GetCurrent(trackIndex);
            if (last == null)
                return SetAnimation(trackIndex, animationName, loop);
            while (last.next != null)
                last = last.next;
            TrackEntry entry = f_NewEntry(trackIndex, animationName, loop);
            last.next = entry;
            return entry;
        }

        /// <summary>
        /// mixDuration is ignored here and the track switches to the empty animation at once, while
        /// Spine fades the previous animation out over mixDuration.
        /// </summary>
        public TrackEntry SetEmptyAnimation(int trackIndex, float mixDuration) => SetAnimation(trackIndex, mk_empty, false);

        public void SetEmptyAnimations(float mixDuration)
        {
            foreach (int trackIndex in md_tracks.Keys.ToList())
                SetEmptyAnimation(trackIndex, mixDuration);
        }

        public TrackEntry GetCurrent(int trackIndex) => md_tracks.TryGetValue(trackIndex, out TrackEntry entry) ? entry : null;

        /// <summary>
        /// Apply does nothing in this stub, while in Spine it poses the skeleton from the current
        /// animations of the tracks.
        /// </summary>
        public void Apply(Skeleton skeleton) { }

        /// <summary>
        /// Moves every track on: events inside the elapsed time, Complete at each end of the
        /// animation (each loop), then the queued entry.
        /// </summary>
        internal void f_Update(float deltaTime)
        {
            foreach (int trackIndex in md_tracks.Keys.ToList())
            {
                TrackEntry entry = md_tracks[trackIndex];
                if (entry == null || TimeScale == 0)
                    continue;
                float from = entry.m_time, to = from + deltaTime * TimeScale, duration = entry.animation.duration;
                entry.m_time = to;
                float loopStart = entry.loop && duration > 0 ? (float)Math.Floor(from / duration) * duration : 0f;
                foreach ((string eventName, float time) in m_owner.f_Data().f_Events(entry.animation.name))
                {
                    if ((from < loopStart + time || from == 0 && time == 0) && loopStart + time <= to)
                    {
                        Event?.Invoke(entry, new Event { Data = new EventData { name = eventName } });
                        if (GetCurrent(trackIndex) != entry)
                            break;
                    }
                }
                if (GetCurrent(trackIndex) != entry)
                    continue;
                bool ended = entry.loop ? duration > 0 && Math.Floor(to / duration) > Math.Floor(from / duration) : from < duration && to >= duration || duration == 0 && !entry.m_completed;
                if (ended)
                {
                    entry.m_completed = true;
                    Complete?.Invoke(entry);
                }
                // An entry queued behind one that has already ended starts at once.
                if (GetCurrent(trackIndex) == entry && entry.next != null && (ended || entry.m_completed && !entry.loop))
                    f_SetCurrent(trackIndex, entry.next);
            }
        }
    }
}

namespace Spine.Unity
{
    /// <summary>
    /// Placeholder skeleton data that the host gives: animation lengths (1 s unless set) and
    /// events at times inside them.
    /// </summary>
    public class SkeletonDataAsset
    {
        private readonly Dictionary<string, float> md_durations = new Dictionary<string, float>();
        private readonly Dictionary<string, List<(string, float)>> md_events = new Dictionary<string, List<(string, float)>>();
        public float defaultDuration = 1f;

        public void SetDuration(string animationName, float seconds) => md_durations[animationName] = seconds;

        public void AddEvent(string animationName, string eventName, float time)
        {
            if (!md_events.ContainsKey(animationName))
                md_events[animationName] = new List<(string, float)>();
            md_events[animationName].Add((eventName, time));
        }

        internal float f_Duration(string animationName) => md_durations.TryGetValue(animationName, out float seconds) ? seconds : defaultDuration;

        internal IEnumerable<(string, float)> f_Events(string animationName) =>
            md_events.TryGetValue(animationName, out List<(string, float)> list) ? list.ToList() : Enumerable.Empty<(string, float)>();
    }

    public class SkeletonAnimation : UnityEngine.MonoBehaviour
    {
        private static readonly SkeletonDataAsset ms_defaultData = new SkeletonDataAsset();
        private AnimationState m_state;
        private Skeleton m_skeleton;
        public SkeletonDataAsset skeletonDataAsset;

        internal SkeletonDataAsset f_Data() => skeletonDataAsset ?? ms_defaultData;

        public AnimationState state => m_state ??= new AnimationState { m_owner = this };
        public AnimationState AnimationState => state;
        public Skeleton skeleton => m_skeleton ??= new Skeleton { m_owner = name };
        public Skeleton Skeleton => skeleton;

        private void Update()
        {
            state.f_Update(UnityEngine.Time.deltaTime);
        }
    }

    /// <summary>
    /// A coroutine wait that ends when the entry completes (at once for a null entry).
    /// </summary>
    public class WaitForSpineAnimationComplete : IEnumerator
    {
        private readonly TrackEntry m_entry;
        public WaitForSpineAnimationComplete(TrackEntry trackEntry) { m_entry = trackEntry; }
        public object Current => null;
        public bool MoveNext() => m_entry != null && !m_entry.m_completed;
        public void Reset() { }
    }
}
