// Stands in for the GAF Unity runtime's baked movie clip (GAF.Core.GAFBakedMovieClip) and its
// player settings. The clip's frames are not drawn; it keeps its current frame and plays it on the
// frame clock at settings.targetFPS, once or looping. Frames are numbered from 1; the frame count
// comes from the clip's asset (the field framesCount; a clip with no asset has one frame).
using System;
using GAFInternal.Data;
using UnityEngine;

namespace GAF.Core
{
	public class GAFAnimationPlayerSettings
	{
		public uint targetFPS = 30;

		/// <summary>A GAFInternal.Core.GAFWrapMode value (that enum is the client's own); none means Loop.</summary>
		public Enum wrapMode;
	}

	public class GAFBakedMovieClip : MonoBehaviour
	{
		[SerializeField]
		uint framesCount = 1;

		readonly GAFAnimationPlayerSettings m_Settings = new GAFAnimationPlayerSettings();
		uint m_CurrentFrame = 1;
		bool m_Playing;
		float m_FrameTime;

		public GAFAnimationPlayerSettings settings
		{
			get { return m_Settings; }
		}

		/// <summary>The clip's one sequence, "Default": every frame.</summary>
		public GAFSequenceData currentSequence
		{
			get { return new GAFSequenceData("Default", 1, framesCount); }
		}

		/// <summary>Seconds the current sequence takes at targetFPS.</summary>
		public float duration()
		{
			GAFSequenceData sequence = currentSequence;
			return settings.targetFPS == 0 ? 0f : (sequence.endFrame - sequence.startFrame + 1) / (float)settings.targetFPS;
		}

		public void gotoAndPlay(uint frame)
		{
			GAFSequenceData sequence = currentSequence;
			m_CurrentFrame = Math.Min(Math.Max(frame, sequence.startFrame), sequence.endFrame);
			m_FrameTime = 0f;
			m_Playing = true;
		}

		void Update()
		{
			if (!m_Playing || settings.targetFPS == 0)
			{
				return;
			}
			m_FrameTime += Time.deltaTime;
			float frameLength = 1f / settings.targetFPS;
			GAFSequenceData sequence = currentSequence;
			while (m_Playing && m_FrameTime >= frameLength)
			{
				m_FrameTime -= frameLength;
				if (m_CurrentFrame < sequence.endFrame)
				{
					m_CurrentFrame++;
				}
				else if (settings.wrapMode != null && settings.wrapMode.ToString() == "Once")
				{
					m_Playing = false;
				}
				else
				{
					m_CurrentFrame = sequence.startFrame;
				}
			}
		}
	}
}
