// A small working replacement for DOTween (DG.Tweening): tweens on Transforms advanced each frame by
// scaled time, with eases, loops (-1 forever, Yoyo), OnComplete, Pause, Play and Kill. A tween whose
// target is destroyed stops.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public enum Ease { Linear, InOutQuad, OutQuad, InOutBack }

    public enum LoopType { Restart, Yoyo }

    public class Tween
    {
        readonly Transform target;
        readonly float duration;
        readonly Action<float> apply;
        float elapsed;
        int loops = 1, loopsDone;
        LoopType loopType;
        Ease ease = Ease.OutQuad;
        bool paused;
        internal bool killed;
        Action onComplete;

        internal Tween(Transform target, float duration, Action<float> apply)
        {
            this.target = target;
            this.duration = duration;
            this.apply = apply;
            DOTween.tweens.Add(this);
        }

        public Tween OnComplete(Action action) { onComplete = action; return this; }
        public Tween SetEase(Ease e) { ease = e; return this; }
        public Tween SetLoops(int count, LoopType type = LoopType.Restart) { loops = count; loopType = type; return this; }
        public void Pause() => paused = true;
        public void Play() => paused = false;

        public void Kill(bool complete = false)
        {
            if (killed) return;
            killed = true;
            if (complete) Finish();
        }

        internal void Update(float dt)
        {
            if (killed || paused) return;
            if (!target) { killed = true; return; }
            elapsed += dt;
            while (elapsed >= duration)
            {
                if (loops >= 0 && loopsDone + 1 >= loops) { killed = true; Finish(); return; }
                loopsDone++;
                elapsed = duration > 0 ? elapsed - duration : 0;
                if (duration <= 0) break;
            }
            Apply(duration > 0 ? elapsed / duration : 1);
        }

        void Finish()
        {
            Apply(1);
            onComplete?.Invoke();
        }

        void Apply(float t)
        {
            if (loopType == LoopType.Yoyo && loopsDone % 2 == 1) t = 1 - t;
            apply(Evaluate(t));
        }

        float Evaluate(float t)
        {
            const float s = 1.70158f * 1.525f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
                case Ease.InOutBack:
                    return t < 0.5f
                        ? 2 * t * 2 * t * ((s + 1) * 2 * t - s) / 2
                        : ((2 * t - 2) * (2 * t - 2) * ((s + 1) * (2 * t - 2) + s) + 2) / 2;
                default: return 1 - (1 - t) * (1 - t);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> tweens = new List<Tween>();

        /// <summary>Advances every live tween; the engine stand-in calls it once a frame with the scaled delta time.</summary>
        public static void Update(float dt)
        {
            foreach (Tween t in tweens.ToArray()) t.Update(dt);
            tweens.RemoveAll(t => t.killed);
        }

        public static void KillAll()
        {
            foreach (Tween t in tweens) t.killed = true;
            tweens.Clear();
        }
    }

    /// <summary>The Transform shortcuts the game calls.</summary>
    public static class TransformTweens
    {
        static Tween Vector(Transform t, float d, Vector3 from, Vector3 to, Action<Vector3> set) =>
            new Tween(t, d, p => set(Vector3.LerpUnclamped(from, to, p)));
        static Tween Rotation(Transform t, float d, Quaternion from, Quaternion to, Action<Quaternion> set) =>
            new Tween(t, d, p => set(Quaternion.SlerpUnclamped(from, to, p)));

        public static Tween DOScale(this Transform t, Vector3 end, float d) => Vector(t, d, t.localScale, end, v => t.localScale = v);
        public static Tween DOMove(this Transform t, Vector3 end, float d) => Vector(t, d, t.position, end, v => t.position = v);
        public static Tween DOLocalMove(this Transform t, Vector3 end, float d) => Vector(t, d, t.localPosition, end, v => t.localPosition = v);
        public static Tween DOLocalMoveX(this Transform t, float end, float d) =>
            new Tween(t, d, Axis(t.localPosition.x, end, v => t.localPosition = new Vector3(v, t.localPosition.y, t.localPosition.z)));
        public static Tween DOLocalMoveY(this Transform t, float end, float d) =>
            new Tween(t, d, Axis(t.localPosition.y, end, v => t.localPosition = new Vector3(t.localPosition.x, v, t.localPosition.z)));
        public static Tween DORotate(this Transform t, Vector3 end, float d) => Rotation(t, d, t.rotation, Quaternion.Euler(end), q => t.rotation = q);
        public static Tween DOLocalRotate(this Transform t, Vector3 end, float d) => Rotation(t, d, t.localRotation, Quaternion.Euler(end), q => t.localRotation = q);
        public static Tween DOLookAt(this Transform t, Vector3 towards, float d) =>
            Rotation(t, d, t.rotation, Quaternion.LookRotation(towards - t.position), q => t.rotation = q);
        public static Tween DOShakePosition(this Transform t, float d, float strength = 1) => Shake(t, d, strength, t.localPosition, v => t.localPosition = v);
        public static Tween DOShakeScale(this Transform t, float d, float strength = 1) => Shake(t, d, strength, t.localScale, v => t.localScale = v);

        static Action<float> Axis(float from, float to, Action<float> set) => p => set(from + (to - from) * p);

        /// <summary>
        /// This stub picks a new random offset on every axis each frame, scaled by strength and
        /// shrinking linearly to nothing, and the last step restores the value held when the shake
        /// began. DOTween's own shake instead moves through a set number of vibrato points.
        /// </summary>
        static Tween Shake(Transform t, float d, float strength, Vector3 rest, Action<Vector3> set) =>
            new Tween(t, d, p => set(p >= 1 ? rest : rest + new Vector3(Rand(), Rand(), Rand()) * strength * (1 - p))).SetEase(Ease.Linear);
        static float Rand() => UnityEngine.Random.Range(-1f, 1f);
    }
}

namespace DG.Tweening.Core
{
    /// <summary>DOTween's core namespace, which the game names in a using; nothing of it is called.</summary>
    internal static class Namespace { }
}
