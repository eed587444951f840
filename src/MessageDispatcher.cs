/*
 * Delivers a message at once: it looks up the receiver by ID through EntityManager and passes a
 * new Telegram to its HandleMessage, so the delay is only recorded in the Telegram. An unknown ID
 * is logged and the message dropped. Instance lazily creates one shared dispatcher.
 */
using UnityEngine;

///消息分发类: 把消息立即交给接收者 (所有调用的延迟都为0)
public class MessageDispatcher
{
	private static MessageDispatcher instance;

	public static MessageDispatcher Instance()
	{
		if (instance == null)
		{
			instance = new MessageDispatcher();
		}
		return instance;
	}

	public void DispatchMessage(float delay, int sender, int receiver, int msg, object obj)
	{
		DispatchMessage(delay, sender, receiver, msg, obj, null);
	}

	public void DispatchMessage(float delay, int sender, int receiver, int msg, object obj, object extraInfo)
	{
		BaseGameEntity receiverEntity = EntityManager.Instance().GetEntityFromID(receiver);
		if (receiverEntity == null)
		{
			Debug.Log("消息接收者不存在 ID:" + receiver);
			return;
		}
		receiverEntity.HandleMessage(new Telegram(delay, sender, receiver, msg, obj, extraInfo));
	}
}
