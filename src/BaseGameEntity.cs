/*
 * Base for message-driven entities: it holds the ID used to register and address each one, and
 * subclasses answer incoming telegrams.
 */
using UnityEngine;

///游戏实体基类: 每个实体有唯一ID, 通过消息通信
public abstract class BaseGameEntity : MonoBehaviour
{
	private int m_ID;

	public void SetID(int id)
	{
		m_ID = id;
	}

	public int ID()
	{
		return m_ID;
	}

	//处理消息
	public abstract bool HandleMessage(Telegram telegram);
}
