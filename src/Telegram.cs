///实体之间传递的消息
public class Telegram
{
	public int Sender;//发送者ID
	public int Receiver;//接收者ID
	public int Msg;//消息类型
	public float DispatchTime;//延迟
	public object Obj;//发送消息的对象
	public object ExtraInfo;//附加信息

	/// <summary>
	/// MessageDispatcher builds this and hands it to the receiver at once, so DispatchTime holds
	/// the requested delay rather than a send time.
	/// </summary>
	public Telegram(float dispatchTime, int sender, int receiver, int msg, object obj, object extraInfo)
	{
		DispatchTime = dispatchTime;
		Sender = sender;
		Receiver = receiver;
		Msg = msg;
		Obj = obj;
		ExtraInfo = extraInfo;
	}
}
