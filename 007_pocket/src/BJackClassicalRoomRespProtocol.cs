/// <summary>
/// Plain data shapes that CopyProtoToData fills by field name from the room response protobuf.
/// room_resp_data holds one member per command, and OnRecv reads only the member that matches cmd.
/// A field whose name has no matching source property is logged and left at its default.
/// </summary>
public class BJackClassicalRoomRespProtocol
{
	public int result;										    //错误码
	public int cmd;							                // 请求前台响应消息的命令id
	public BJackClassicalRoomRespMsg room_resp_data;			// 具体请求前台要求响应的消息内容

}

public class BJackClassicalRoomRespMsg
{
	public BJackClassicalRespParaFetchRoom  fetch_room_resp;	//拉取房间
	public BJackClassicalRespParaLoginRoom  login_room_resp;	//进入房间
	public BJackClassicalRespParaLogoutRoom logout_room_resp;  	//离开房间
	public BJackClassicalRespParaStand 		stand_resp;      	//站起
    public BJackClassicalRespParaSitDown    sitdown_resp;	    //开始游戏
    public BJackClassicalRespParaChangeRoom change_room_resp; 	//换桌
    public BJackClassicalRespParaUserHeartBeat user_heartbeat_resp;   //用户心跳

    public BJackClassicalGameNotify game_notify;          //游戏事件通知

    public BJackClassicalRespParaBet        bet_resp;               //投注
    public BJackClassicalRespParaThirteen   thirteen_resp;          //+-13
    public BJackClassicalRespParaUserOpr    user_opr_resp;          //操作
    public BJackClassicalRespParaTalkOnTable    chat_on_table_resp; //聊天
}

/// <summary>
/// The login handler branches on this inner result rather than on the outer one.
/// </summary>
public class BJackClassicalRespParaLoginRoom
{
	public int result;
    public BJackClassicalTableData table_data;
    public BJackClassicalGameConfig game_config;
}

public class BJackClassicalRespParaLogoutRoom
{
	public int reserve;										// 保留字段
}

public class BJackClassicalRespParaStand
{
	public int reserve;
}

public class BJackClassicalRespParaSitDown
{
	public int result;
}

public class BJackClassicalRespParaChangeRoom
{
	public int result;
    public BJackClassicalTableData table_data;
}

public class BJackClassicalRespParaFetchRoom
{
    /// <summary>
    /// When this is false on a successful fetch, the client shows a dialog whose confirm leaves the
    /// room.
    /// </summary>
    public bool is_in_table;
    public BJackClassicalTableData table_data;
    public BJackClassicalGameConfig game_config;
}

public class BJackClassicalRespParaUserHeartBeat
{
	public int now_time;
}

public class BJackClassicalRespParaBet
{
	public int reserve;
}

public class BJackClassicalRespParaThirteen
{
	public int reserve;
}

public class BJackClassicalRespParaUserOpr
{
	public int opr_type;
	public int error_code;
}

public class BJackClassicalRespParaTalkOnTable
{
	public int res;
}
