using System;
using System.Collections.Generic;

namespace pocket.orange.com
{
    /// <summary>
    /// One task row as built from a server dictionary; fields whose keys are missing keep their
    /// defaults (0 or null).
    /// </summary>
    public class NewTaskInfo
    {
        /// <summary>
        /// 任务ID
        /// </summary>
        public long Id;
        /// <summary>
        /// 任务名称
        /// </summary>
        public string Name;
        /// <summary>
        /// 任务iconurl
        /// </summary>
        public string Icon;
        /// <summary>
        /// 任务描述
        /// </summary>
        public string Description;
        /// <summary>
        /// 任务周期
        /// </summary>
        public long Cycle;
        /// <summary>
        /// 任务类型，不同功能的任务类型需要自定义
        /// </summary>
        public long Type;
        /// <summary>
        /// 任务完成的大概项数
        /// </summary>
        public long Aim;
        /// <summary>
        /// 任务完成后的奖励 Key：reward ；Value：Number-以为具体数值
        /// </summary>
        public Dictionary<string, object> Reward;
        /// <summary>
        /// 任务是否有效 0 - 任务删除  1 - 任务有效 
        /// </summary>
        public long Activated;
        /// <summary>
        /// 任务变化时间
        /// </summary>
        public long UTime;
        /// <summary>
        /// 任务完成度
        /// </summary>
        public long Process;
        /// <summary>
        /// 领取状态 0 - 未完成 1 - 已完成 2 -已领取
        /// </summary>
        public long RewardStatus;
        /// <summary>
        ///  排序
        /// </summary>
        public long Sort;
        /// <summary>
        ///   特殊处理
        /// </summary>
        public Dictionary<string, object> Other;
    }
}
