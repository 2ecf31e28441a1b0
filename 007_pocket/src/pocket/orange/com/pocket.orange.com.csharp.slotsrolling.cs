/*
 * Animates the slot rocker arrows in a moving pattern. From Start, ChangeSpt repeats every 0.2
 * seconds. Each call sets one position in both arrays to the down arrow and puts the previous
 * position back to the up arrow, cycling through five positions.
 */
namespace pocket.orange.com
{
    using UnityEngine;

    public class SlotsRollSpriteCtrl : MonoBehaviour
    {
        public UISprite[] LeftArray;
        public UISprite[] RightArray;
        private int index = 0;
        private readonly string UpSptName = "slots_rocker_arrow1";
        private readonly string DownSptName = "slots_rocker_arrow2";

        private void Start()
        {
            InvokeRepeating("ChangeSpt", 0f, 0.2f);
        }

        private void ChangeSpt()
        {
            // Both arrays need at least five entries. With index 0 the previous index wraps to 4,
            // so [0] turns down and [4] turns back up; then index becomes 1, and after 4 it
            // returns to 0.
            if (index == 5)
            {
                index = 0;
            }
            int preIndex = index - 1;
            if (preIndex == -1)
            {
                preIndex = 4;
            }
            LeftArray[index].spriteName = DownSptName;
            RightArray[index].spriteName = DownSptName;
            LeftArray[preIndex].spriteName = UpSptName;
            RightArray[preIndex].spriteName = UpSptName;
            index++;
        }
    }
}
