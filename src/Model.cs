/// <summary>
/// 模型
/// </summary>
public class Model
	: Entity<Model>
{
	/// <summary>
	/// 运动动画
	/// </summary>
	public string Movement;

	/// <summary>
	/// 正在播放的动画
	/// </summary>
	public string Playing { get; private set; }

	/// <summary>
	/// 在已加载的显示对象上播放运动动画
	/// </summary>
	public void Play()
	{
		if (Display != null)
			Playing = Movement;
	}
}
