/// <summary>
/// 可等待的异步步骤
/// </summary>
public class Asyncable
{
	private readonly TinyMUD.Async async;

	public Asyncable(TinyMUD.Async async)
	{
		this.async = async;
	}

	/// <summary>
	/// 是否已完成，等待者据此继续
	/// </summary>
	public bool Completed { get { return async.Completed; } }
}
