/*
 * Packs a movement value and a tilting value into one 16-bit word and unpacks it again: movement
 * sits in the low byte, tilting in the high byte, and 255 in either byte means no action. The
 * static methods convert between words, Position values and separate numbers, while Position
 * formats its parts as text. When packing, -1 or a missing tilting becomes 255, which matches the
 * -1 the percentage getters return for 255.
 */
using System;
using FENTATIA.Model.Common;
using FENTATIA.Model.Extensions;

namespace FENTATIA.Model.Helpers
{
	public class MovementAndTiltHelper
	{
		public struct Position
		{
			public int Movement
			{
				get;
				set;
			}

			public int Tilting
			{
				get;
				set;
			}

			public bool IsMovementNoAction
			{
				get
				{
					return Movement == 255;
				}
			}

			public bool IsTiltingNoAction
			{
				get
				{
					return Tilting == 255;
				}
			}

			/// <summary>
			/// The value must be between 0 and 100
			/// </summary>
			public int GetMovementForPercentage()
			{
				if (Movement != 255)
				{
					return Movement;
				}
				return -1;
			}

			/// <summary>
			/// The value must be between 0 and 100
			/// </summary>
			public int GetTiltForPercentage()
			{
				if (Tilting != 255)
				{
					return Tilting;
				}
				return -1;
			}

			public string GetMovementAsText()
			{
				if (IsMovementNoAction)
				{
					return "---";
				}
				if (Movement >= 0 && Movement <= 100)
				{
					return string.Format("{0}%", Movement);
				}
				// 101 and 102 lie outside the percentage range and map to the localized reset-up
				// and reset-down labels; any other value gets the no-label text.
				if (Movement == 101.0)
				{
					return FunctionSignalStateOptions.ResetUp.Localize();
				}
				if (Movement == 102.0)
				{
					return FunctionSignalStateOptions.ResetDown.Localize();
				}

				return FunctionSignalStateOptions.NoLabel.Localize();
			}

			public string GetTiltingAsText()
			{
				if (IsTiltingNoAction)
				{
					return "---";
				}
				return string.Format("{0}%", Tilting);
			}

			public string GetMovementAndTiltingAsText()
			{
				return string.Format("M:{0} / T:{1}", GetMovementAsText(), GetTiltingAsText());
			}

			public int GetPositionAsWord()
			{
				return Convert.ToInt32(GetWordFromPosition(this));
			}
		}

		public static Position GetPositionFromWord(double state)
		{
			return GetPositionFromWord(Convert.ToInt32(state));
		}

		public static Position GetPositionFromWord(int state)
		{
			// Out-of-range words become 65535, so both bytes read 255 and the position means no
			// action on either axis.
			state = state < 0 || state > 65535.0 ? 65535 : state;
			Position position = default(Position);
			position.Movement = 255;
			position.Tilting = 255;
			ushort num = Convert.ToUInt16(state);
			if (num >= 0)
			{
				// Example: 12880 (0x3250) gives Movement 0x50 = 80 and Tilting 0x32 = 50.
				byte b = (byte)(num & 0xFFu);
				byte b2 = (byte)((num >> 8) & 0xFFu);
				position.Movement = Convert.ToInt32(b);
				position.Tilting = Convert.ToInt32(b2);
			}
			return position;
		}

		public static Position GetPositionFromMoveAndTilt(int movement, int? tilting = default(int?))
		{
			return GetPositionFromWord(Convert.ToDouble(GetWordFromMoveAndTilt(movement, tilting)));
		}

		public static int GetWordFromPosition(Position pos)
		{
			return GetWordFromMoveAndTilt(pos.Movement, pos.Tilting);
		}

		/// <summary>
		/// Estrae la conversione in Word del movimento e della tilting passati come parametro
		/// </summary>
		public static int GetWordFromMoveAndTilt(int movement, int? tilting = null)
		{
			int shift = 256;
			movement = movement == -1 ? 0xFF : movement;
			tilting = tilting == null ? 0xFF :
				tilting.Value == -1 ? 0xFF : tilting;

			// Example: movement 40 with tilting null gives 255 * 256 + 40 = 65320.
			return tilting.Value * shift + movement;
		}
	}
}
