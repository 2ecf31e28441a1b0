/*
 * Shows one attachment item: its icon, an amount or duration label, and an optional name. Refresh
 * looks up the item's config by id. It formats the label as time when the config's Limit marks a
 * duration item, and as a count otherwise. It wraps the text in NGUI bold markup and shows the
 * object. An id with no config hides the object instead.
 */
using System;
using UnityEngine;
using com.orange.ixvelin.bgame;

namespace pocket.orange.com
{
    public class AnnexItemController : MonoBehaviour
    {
        public UILabel NumberLbl;
        public UISprite IconSpt;
        public UILabel NameLbl;

        /// <summary>
        /// Seconds per day and per hour, used to turn a duration into days or hours.
        /// </summary>
        private readonly int daySeconds = 24 * 3600;
        private readonly int hourSeconds = 3600;

        /// <summary>
        /// Values compared with TItemInfoCfg.Limit: 1 means a timed item, any other value is
        /// formatted as a count.
        /// </summary>
        private enum ItemTypeEnum
        {
            COUNT = 0,
            DURATION = 1
        }

        public AnnexItemController()
        {

        }
        public void Refresh(AnnexVO vo)
        {
            TItemInfoCfg itemCfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>((int)vo.ID);
            if (itemCfg != null)
            {
                IconUtil.SetItemIcon(IconSpt, (int)vo.ID);
                if (itemCfg.Limit == (int)ItemTypeEnum.DURATION)
                {
                    // A duration of 0 gets its own localized text instead of a number.
                    if (vo.Duration == 0)
                    {
                        NumberLbl.text = LauguageMgr.GetInstance().ShowText("00031_NumberLbl");
                    }
                    else if (vo.Duration >= daySeconds)
                    {
                        // Whole days plus a day suffix; for example, 172800 seconds shows as 2.
                        NumberLbl.text = (vo.Duration / daySeconds) + LauguageMgr.GetInstance().ShowText("00030_NumberLbl");
                    }
                    else if (vo.Duration < daySeconds)
                    {
                        // Below one day it shows hours; for example, 7200 seconds shows as 2.
                        NumberLbl.text = (vo.Duration / hourSeconds) + LauguageMgr.GetInstance().ShowText("00029_NumberLbl");
                    }
                }
                else
                {
                    // From 100000 up, the count is shown in units of 10000, truncated: 123456
                    // becomes "x12" plus the localized suffix. Below that it is shown as is, such
                    // as "x999".
                    if (vo.Nmuber >= 100000)
                    {
                        NumberLbl.text = "x" + (int)(vo.Nmuber / 10000.0) + LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
                    }
                    else
                    {
                        NumberLbl.text = "x" + vo.Nmuber.ToString();
                    }
                }
                // NGUI's [b] markup makes whichever text was chosen bold.
                NumberLbl.text = String.Format("[b]{0}[/b]", NumberLbl.text);
                if (NameLbl != null)
                {
                    NameLbl.text = itemCfg.Name.Trim();
                }
                gameObject.SetActive(true);
                return;
            }

            // Reached only when no config exists for the id.
            gameObject.SetActive(false);
        }
    }
}
