using System;
using Microsoft.FSharp.Core;
using UnityEngine;

namespace Pumpkin
{
	[global::Microsoft.FSharp.Core.CompilationMapping(global::Microsoft.FSharp.Core.SourceConstructFlags.Module)]
	public static class uiColStr
	{
		public static string isLight(bool x)
		{
			bool flag = x;
			string result;
			if (flag)
			{
				result = "light";
			}
			else
			{
				result = "dark";
			}
			return result;
		}

		/// <summary>
		/// Warnings: not enough of something, or a value gone bad.
		/// </summary>
		public static string Alert
		{
			get
			{
				return "red";
			}
		}

		/// <summary>
		/// stat is SaveData.heroStat, 0 (best) to 4 (worst); the worse two share the alert colours
		/// of leftDay.
		/// </summary>
		public static string heroStat(int stat)
		{
			return new string[]
			{
				"blue",
				"green",
				"light",
				"red",
				"purple"
			}[stat];
		}

		/// <summary>
		/// 100 and above is purple, 70 to 99 is red, and anything lower, including negatives, is
		/// light.
		/// </summary>
		public static string decompCol(int value)
		{
			bool flag = value >= 100;
			string result;
			if (flag)
			{
				result = "purple";
			}
			else
			{
				bool flag2 = value >= 70;
				if (flag2)
				{
					result = "red";
				}
				else
				{
					result = "light";
				}
			}
			return result;
		}

		public static string boneDmgedCol(int lv)
		{
			int[] boneDmgedLvs = DistanceLimits.BoneDmgedLvs;
			// Position of the first threshold that is at least lv. For example, with {2, 5, 8}, lv
			// 4 gives index 1 (gray), and an lv past every threshold (-1) gives purple.
			int index = Array.FindIndex(boneDmgedLvs, new uiColStr.ThresholdAtLeastPredicate(lv).Invoke);
			string result;
			switch (index)
			{
			case 0:
				result = "light";
				break;
			case 1:
				result = "gray";
				break;
			case 2:
				result = "orange";
				break;
			default:
				result = "purple";
				break;
			}
			return result;
		}

		/// <summary>
		/// lv must be 0 to 3; other values throw IndexOutOfRangeException.
		/// </summary>
		public static string ColorForLevel(int lv)
		{
			return new string[]
			{
				"gray",
				"green",
				"orange",
				"purple"
			}[lv];
		}

		/// <summary>
		/// 4 and above is dark, 2 to 3 is red, and 1 or less, including 0 and negatives, is purple.
		/// </summary>
		public static string leftDay(int day)
		{
			bool flag = day > 3;
			string result;
			if (flag)
			{
				result = "dark";
			}
			else
			{
				bool flag2 = day > 1;
				if (flag2)
				{
					result = "red";
				}
				else
				{
					result = "purple";
				}
			}
			return result;
		}

		/// <summary>
		/// 3 or less maps to gray, 4 to 5 to green, 6 to 7 to orange, and 8 and above to purple.
		/// </summary>
		public static string giftLv(int x)
		{
			bool flag = x <= 3;
			int num;
			if (flag)
			{
				num = 0;
			}
			else
			{
				bool flag2 = x <= 5;
				if (flag2)
				{
					num = 1;
				}
				else
				{
					bool flag3 = x <= 7;
					if (flag3)
					{
						num = 2;
					}
					else
					{
						num = 3;
					}
				}
			}
			int lv = num;
			return uiColStr.ColorForLevel(lv);
		}

		[Serializable]
		internal sealed class ThresholdAtLeastPredicate : FSharpFunc<int, bool>
		{
			public int threshold;

			[global::System.Diagnostics.DebuggerNonUserCode]
			internal ThresholdAtLeastPredicate(int threshold)
			{
				this.threshold = threshold;
			}

			public override bool Invoke(int x)
			{
				return x >= this.threshold;
			}
		}
	}
}
