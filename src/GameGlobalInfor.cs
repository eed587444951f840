///全局信息
public class GameGlobalInfor
{
	//四张角色装饰图的宽高
	public static float[,] RoleImageX_Y = {
		{256, 512},
		{300, 512},
		{280, 512},
		{320, 512}
	};
}
