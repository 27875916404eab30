// Stand-in for Mesh Animator (FSG): plays named baked animations in time (speed, looping); it swaps no meshes since
// nothing is drawn.
using System;
using UnityEngine;

namespace FSG.MeshAnimator
{
    [Serializable]
    public class MeshAnimation
    {
        public string animationName;
        public float length = 1f;
        public bool loop = true;
    }

    public class MeshAnimator : MonoBehaviour
    {
        public MeshAnimation[] animations = new MeshAnimation[0];
        public float speed = 1f;
        public MeshAnimation currentAnimation;
        /// <summary>Seconds into the current animation.</summary>
        public float currentAnimTime;

        /// <summary>Starts the named animation from its beginning; the one already playing goes on.</summary>
        public void Play(string animationName)
        {
            if (currentAnimation != null && currentAnimation.animationName == animationName) return;
            foreach (MeshAnimation anim in animations)
            {
                if (anim == null || anim.animationName != animationName) continue;
                currentAnimation = anim;
                currentAnimTime = 0f;
                return;
            }
        }

        void Update()
        {
            if (currentAnimation == null || currentAnimation.length <= 0f) return;
            currentAnimTime += Time.deltaTime * speed;
            if (currentAnimation.loop) currentAnimTime %= currentAnimation.length;
            else currentAnimTime = Mathf.Min(currentAnimTime, currentAnimation.length);
        }
    }
}
