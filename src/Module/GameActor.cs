using UnityEngine;

namespace Module
{
	/// <summary>
	/// 游戏角色类型基类
	/// </summary>
	public abstract class GameActor
		: Actor
	{
		/// <summary>
		/// 获取定义器的查找器
		/// </summary>
		/// <param name="resid">自定义资源ID</param>
		/// <returns>Define</returns>
		public delegate Define DefineFind(int resid);

		/// <summary>
		/// 定义协议
		/// </summary>
		[Export]
		public interface Define
		{
			void Birth(Actor actor);
			void Death(Actor actor);
			void Load(Actor actor, Model model);
			bool block { get; }
			string model { get; }
			string animation { get; }
			float runspeed { get; }
			float walkspeed { get; }
			float radius { get; }
			float volume { get; }
		}

		/// <summary>
		/// 定义器
		/// </summary>
		protected Define define;

		/// <summary>
		/// 工作实例（如果使用的话，它会避免堆上内存的反复分配）
		/// </summary>
		private readonly Work _onload;

		/// <summary>
		/// 构建游戏角色
		/// </summary>
		protected GameActor()
		{
			// Built once, so each asynchronous load reuses this Work instead of allocating a new
			// one.
			_onload = new Work(modelload);
		}

		/// <summary>
		/// 加载时的处理
		/// </summary>
		/// <param name="position">锚点的相对位置</param>
		/// <param name="rotation">锚点的朝向</param>
		/// <param name="runspeed">奔跑速度</param>
		/// <param name="walkspeed">走路速度</param>
		/// <param name="radius">自身半径</param>
		/// <param name="volume">所处的容积</param>
		/// <returns>模型</returns>
		protected override Model OnLoad(Vector3 position, Quaternion rotation, ref float runspeed, ref float walkspeed, ref float radius, ref float volume)
		{
			// Speeds and sizes come from the define, so define must be set before OnLoad runs.
			runspeed = define.runspeed;
			walkspeed = define.walkspeed;
			radius = define.radius;
			volume = define.volume;

			Model model;

			// A blocking load runs modelload at once; otherwise _onload runs it when the load
			// completes.
			if (define.block)
			{
				model = Entity<Model>.Create(define.model, position, rotation);
				modelload();
			}
			else
			{
				// 异步加载模型
				model = Entity<Model>.Create(define.model, position, rotation, _onload);
			}

			// In the asynchronous branch this can run before modelload.
			define.Load(this, model);

			string animation = define.animation;
			// A null or empty animation leaves the model's Movement unchanged.
			if (!string.IsNullOrEmpty(animation))
			{
				model.Movement = animation;
			}

			return model;
		}

		/// <summary>
		/// 诞生时的处理
		/// </summary>
		protected override void OnBirth()
		{
			define.Birth(this);
		}

		/// <summary>
		/// 死亡时的处理
		/// </summary>
		protected override void OnDeath()
		{
			define.Death(this);
		}

		/// <summary>
		/// 有些特殊处理的话，可以实现模型加载后的函数
		/// </summary>
		private void modelload()
		{
			PlayState();
		}
	}
}
