///有限状态机: 全局状态 + 当前状态
public class StateMachine<T>
{
	private T m_Owner;
	private State<T> m_CurrentState;
	private State<T> m_GlobalState;

	public StateMachine(T owner)
	{
		m_Owner = owner;
	}

	/// <summary>
	/// The global state runs before the current one on each update, and it gets the messages the
	/// current state declines.
	/// </summary>
	public void SetGlobalStateState(State<T> state)
	{
		m_GlobalState = state;
	}

	//设置初始状态并进入
	public void SetCurrentState(State<T> state)
	{
		// Unlike ChangeState, this does not call Exit on a state already set.
		m_CurrentState = state;
		m_CurrentState.Enter(m_Owner);
	}

	public void SMUpdate()
	{
		if (m_GlobalState != null)
			m_GlobalState.Execute(m_Owner);
		if (m_CurrentState != null)
			m_CurrentState.Execute(m_Owner);
	}

	public void ChangeState(State<T> newState)
	{
		// Needs a current state; calling this before SetCurrentState throws
		// NullReferenceException.
		m_CurrentState.Exit(m_Owner);
		m_CurrentState = newState;
		m_CurrentState.Enter(m_Owner);
	}

	//先交给当前状态, 没处理再交给全局状态
	public bool HandleMessage(Telegram telegram)
	{
		if (m_CurrentState != null && m_CurrentState.OnMessage(m_Owner, telegram))
			return true;
		if (m_GlobalState != null && m_GlobalState.OnMessage(m_Owner, telegram))
			return true;
		return false;
	}
}
