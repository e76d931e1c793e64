using System.Collections.Generic;
using UnityEngine;

namespace Module
{
	/// <summary>
	/// 客户化定制模块
	/// </summary>
	public static class Custom
	{
		/// <summary>
		/// 最小宽高比
		/// </summary>
		public const float MinFactor = (float)9 / 16;

		/// <summary>
		/// 最大宽高比
		/// </summary>
		public const float MaxFactor = 0.6667f;

		/// <summary>
		/// 屏幕像素宽度
		/// </summary>
		public const int PixelWidth = 720;

		/// <summary>
		/// 屏幕像素高度
		/// </summary>
		public const int PixelHeight = 1280;

		/// <summary>
		/// 帧率设置
		/// </summary>
		public const int FrameRate = 30;

		/// <summary>
		/// 缺省字体
		/// </summary>
		public const string DefaultFont = "Fonts/SIMKAI_0";

		/// <summary>
		/// 字体表
		/// </summary>
		public static readonly Dictionary<string, string> Fonts = new Dictionary<string, string>
		{
			{ "楷体", DefaultFont },
		};

		/// <summary>
		/// 全局组件：模式等待
		/// </summary>
		public const string GlobalModalWaiting = "ui://#通用/模式等待";

		/// <summary>
		/// TD游戏分析应用编号
		/// </summary>
		public const string GAAppId = "YOUR_TALKINGDATA_APP_ID";

		/// <summary>
		/// TD游戏分析渠道
		/// </summary>
		public const string GAChannelId = "dghwz";
	}
}
