using UnityEngine;

namespace TinyCSV
{
	/// <summary>
	/// The parser calls Start, then Value for each field, then End. Returning false from Value
	/// skips only the rest of the current definition.
	/// </summary>
	public interface Handler
	{
		/// <summary>
		/// 表开始
		/// </summary>
		void Start();

		/// <summary>
		/// 表结束
		/// </summary>
		void End();

		/// <summary>
		/// 读取到值
		/// </summary>
		/// <param name="key">
		/// 字段名，空为数组
		/// 字段名命名规则：
		/// 一般格式为 [类名][方法名]值名[元素id]
		/// 例如
		/// Weapon.info.tag.1
		/// 
		/// 若为数组，则格式为 [类名][方法名]数组名.数组下标[元素id]
		/// 一数组包含多行的时，每一行都应有字段名
		/// 例如
		/// Weapon.add.tags.0
		/// Weapon.add.tags.1
		/// Weapon.add.tags.2
		/// Boss.enter.skills.0.1
		/// Boss.enter.skills.1.1
		/// Boss.enter.skills.2.1
		/// </param>
		/// <param name="value">值</param>
		/// <returns>true 继续解析, false 跳过后续该定义</returns>
		bool Value(string key, string value);
	}
}
