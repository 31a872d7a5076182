/*
 * Plays the object's default Animation clip once, then schedules itself to play again after a
 * random pause.
 */
using UnityEngine;

namespace Logic
{
	// 动画，随机播放
	public class RandomAnimation : MonoBehaviour 
	{
		// Use this for initialization
		void Start () 
		{
			RandomPlay();
		}
		
		
		// 默认动画播放
		// 根据条件播放其他的效果
		private void RandomPlay()
		{  	
			CancelInvoke("RandomPlay");

			if (animation == null) {
				return;
			}
			
			if (animation.isPlaying) {
				animation.Stop();
			}
			
			// 常态播放1次
			animation.wrapMode = WrapMode.Once;
			animation.Play();
			

			// 动画时长的2 ~ 5倍后调用
			AnimationClip clip = animation.clip;
			float time = clip.length;

			// A 1.5 s clip gives a delay between 3 and 7.5 s.
			float timeDelay = Random.Range(time * 2F, time * 5F);
			InvokeRepeating("RandomPlay", timeDelay, 0F);
		}

	}
}
