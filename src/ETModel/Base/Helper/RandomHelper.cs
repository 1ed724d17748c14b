/*
 * Process-wide random numbers from a single fixed-seed Random, so a run replays the same sequence
 * after Reset.
 */
using System;

namespace ETModel
{
	/// <summary>
	/// 随机数: 一个固定种子的Random, 同样的输入得到同样的过程
	/// </summary>
	public static class RandomHelper
	{
		private const int Seed = 20190101;

		private static Random random = new Random(Seed);

		/// <summary>回到程序刚启动时的随机序列</summary>
		public static void Reset()
		{
			random = new Random(Seed);
		}

		/// <summary>[lower, upper) 的随机整数</summary>
		public static int RandomNumber(int lower, int upper)
		{
			return random.Next(lower, upper);
		}

		/// <summary>从 [min, max) 中取count个不重复的数, 顺序随机</summary>
		public static int[] RandomAreaNoRepeat(int min, int max, int count)
		{
			int total = max - min;
			int[] all = new int[total];
			for (int i = 0; i < total; i++)
			{
				all[i] = min + i;
			}
			// 部分洗牌: 前count个即结果
			for (int i = 0; i < count; i++)
			{
				// j is drawn from i to total - 1, a partial Fisher–Yates shuffle; e.g. min 0, max
				// 5, count 2 fills 0..4 and swaps twice. A count greater than max - min throws.
				int j = random.Next(i, total);
				int temp = all[i];
				all[i] = all[j];
				all[j] = temp;
			}

			int[] result = new int[count];
			Array.Copy(all, result, count);
			return result;
		}
	}
}
