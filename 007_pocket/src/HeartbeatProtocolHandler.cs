/*
 * Handles the hall heartbeat reply. Each non-null reply marks the user alive with
 * NetworkWeakManager and syncs the local clock to the reply's server time. It then dispatches the
 * result, server time and config version on the shared heartbeat signal, which
 * HeartBeatProcessMediator listens to.
 */
using pocket.orange.com.Game;
using PbHallMsgPara;


 
public class HeartBeatProtocolHandler : SimpleProtobufProtocol<PbHallMsgPara.ReqParaHeartBeat, PbHallMsgPara.RespParaHeartBeat, PbHallMsgParaSerializer>
{
		
    public static int id = (int)EnumBackGameServer.SSKxxxVALUE_COMMON_MSG_ID_HEARTBEAT;
	
    protected override byte msgTargetType
    {
        get
        {
            return  (byte)EMsgTargetType.EMT_HALL;
        }
    }
    protected override int bufferSize
    {
        get
        {
            return 1024;
        }
    }

		
    public override int GetID()
    {
        return id;
    }
	
    protected override void OnRecv(PbHallMsgPara.RespParaHeartBeat response)
    {
        if (response == null) {return;}
		
        NetworkWeakManager.Instance().OnUserHeartBeat();
        // The sync happens before the dispatch, so listeners run after the clock has been updated.
        TimeHelper.SyncServerTime((ulong)response.server_time);
        NetworkAdaptorCallBack.heartbeatSignal.Dispatch(response.result, (ulong)response.server_time, response.config_version);
    }

}
