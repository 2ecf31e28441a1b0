/*
 * Holds a login response: result code, player info, last room session index, flag masks and freeze
 * reason. The constructor preallocates the nested info and a 128-byte reason buffer.
 */
using ProtoBuf;

namespace Pocket
{
    //Pocket.CRspLoginPara
    public class CRspLoginPara
    {
        public int iResult ;

        //Pocket.CPocketPlayerInfo
        public CPocketPlayerInfo stPlayerInfo ;

        public short nLastRoomSessionIdx ;

        public uint dwFunctionSwitchMask ;

        public byte[] szFreezeReason ;

        public uint dwPlayerLockFlag ;

       public CRspLoginPara()
        {
        stPlayerInfo = new CPocketPlayerInfo();
        szFreezeReason = new byte[128];
        }
    }
}
