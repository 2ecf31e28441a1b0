/*
 * Shows a two-step slots tutorial once per account. Start builds a PlayerPrefs key from the
 * player's Uin and hides the tutorial if that key exists. The first click on the collider swaps
 * step one for step two. The second click saves the key and hides the root.
 */
namespace pocket.orange.com
{
    using UnityEngine;
    using Pocket;

    public class SlotsNewBieCtrl : MonoBehaviour
    {
        public GameObject Root;
        public GameObject Collider;
        public GameObject StepOne;
        public GameObject StepTwo;
        private int Step = 1;
        private string key;

        private void Awake()
        {
            RegisterEvent();
        }

        private void Start()
        {
            // One key per account, so uin 1001 gives "Slots_1001" and another account on the same
            // device still sees the tutorial.
            key = "Slots_" + GameInfo.Instance().Uin;
            if (PlayerPrefs.HasKey(key))
            {
                Root.SetActive(false);
            }
            else
            {
                Root.SetActive(true);
            }
        }

        private void RegisterEvent()
        {
            UIEventListener.Get(Collider).onClick = OnColliderClick;
        }

        private void OnColliderClick(GameObject obj)
        {
            // Step only goes from 1 to 2; after the second click the root is hidden, so no further
            // step is reached.
            if (Step == 1)
            {
                StepOne.SetActive(false);
                StepTwo.SetActive(true);
                Step = 2;
            }
            else if (Step == 2)
            {
                // Only the key's existence is checked in Start, not its value; Save writes it to
                // disk at once, so the tutorial stays finished even if the app quits.
                PlayerPrefs.SetString(key, "Done");
                PlayerPrefs.Save();
                Root.SetActive(false);
            }
        }
    }
}
