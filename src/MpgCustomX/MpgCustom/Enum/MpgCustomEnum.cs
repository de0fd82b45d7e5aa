/*
 * Enumerations used by the custom-info code, each with explicitly fixed numeric values.
 */
namespace MpgCustom
{
	public class MpgCustomEnum
	{
		public enum IconZoomLevelEnum
		{
			Level1	= 0,	// 32 x 32
			Level2	= 1,	// 48 x 48
			Level3	= 2,	// 64 x 64
			Level4	= 3,	// 96 x 96
			Level5	= 4,	// 128 x 128
			Level6	= 5		// 160 x 160
		}

		/// <summary>
		/// RCM4BaseObject.Write sets one bit for Photo or None, and no bit for Icon.
		/// </summary>
		public enum OriginStyleEnum
		{
			Icon	= 0,
			Photo	= 1,
			None	= 2
		}

		public enum CustomTextHitPos
		{
			None	= 0,
			Icon	= 1,
			Balloon	= 2
		}

		/// <summary>
		/// RCM4BaseObject.Write turns these values into three bits: All sets none of them and None
		/// sets all three.
		/// </summary>
		public enum BallonStyleEnum
		{
			All					= 0,
			TitleAndComment		= 1,
			TitleAndImage		= 2,
			TitleOnly			= 3,
			CommentOnly			= 4,
			ImageOnly			= 5,
			CommentAndImage		= 6,
			None				= 7
		}
	}
}
