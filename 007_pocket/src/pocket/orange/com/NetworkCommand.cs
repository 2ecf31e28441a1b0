/*
 * Initializes NetworkManager with the main Pocket3DContext the first time it runs, and only logs
 * on later runs. Each run records the login start time.
 */
using strange.extensions.command.api;
using System.Net.Sockets;
using utils.se.orange.com;

namespace pocket.orange.com
{
    public class NetworkCommand : strange.extensions.command.impl.Command
    {
        public NetworkCommand() { }

        public override void Execute()
        {
            Log.D(ELogTag.NetSys,"NetworkCommand Execute(), uin:" + GameInfo.Instance().Uin);
            if (!NetworkManager.Instance().IsNetwokAdapatorInited)
            {
                // Requires a scene object named GlobalObject carrying a Pocket3DProjectRoot whose
                // context is a Pocket3DContext.
                Pocket3DProjectRoot projectRoot = UnityEngine.GameObject.Find("GlobalObject").GetComponent<Pocket3DProjectRoot>();
                Pocket3DContext mainContext = projectRoot.context as Pocket3DContext;
                NetworkManager.Instance().Init(mainContext);
            }
            else
            {
                UnityEngine.Debug.Log("Execute 重新调用设置登录类型");
            }
            PlayerPerformanceReport.GetInstance().LoginStartTime = TimeHelper.CurrentTimeMeasured();
        }
    }
}
