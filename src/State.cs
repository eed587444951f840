///状态基类
public abstract class State<T>
{
	public abstract void Enter(T entity);
	public abstract void Execute(T entity);
	public abstract void Exit(T entity);
	/// <summary>
	/// Returning true marks the telegram handled, so StateMachine stops passing it on.
	/// </summary>
	public abstract bool OnMessage(T entity, Telegram telegram);
}
