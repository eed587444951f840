///游戏内部消息 (数值避开G_MSG/M_MSG/A_MSG)
public enum MSG
{
	HAVERELOAD = 20,//怪物刷新完成
	HAVETEACHINGTOMON,//怪物进入静止
	HAVECONTINUETOMON,//怪物继续
}
