/*
 * Displays one reward row: a title and a horizontal strip of RewardGrid cells, one per drop entry.
 * InitSprite only stores the text and drops. Init builds or reuses the cells, and OnEnable calls
 * it whenever data is stored, so activating the object is what draws newly stored data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    public class WeekRewardSprite:MonoBehaviour {

        private List<RewardGrid> grids;

        private string desc;

        private List<CDropInfo> datas;

        private UILabel txt_title;

        private UIScrollView scrollView;

        private float cellWidth = 120;

        /// <summary>
        /// With this padding, cell centers after the first are 105 units apart, closer than the 120
        /// cell width.
        /// </summary>
        private float cellPadding = -15;

        private void Awake()
        {
            txt_title = transform.FindChild("txt_value").GetComponent<UILabel>();
            scrollView = transform.FindChild("Scroll View").GetComponent<UIScrollView>();
        }

        private void OnEnable()
        {
            // Skipped until InitSprite has supplied data.
            if (datas != null)
            {
                Init();
            }
        }

        public void InitSprite(string desc, List<CDropInfo> dropInfo) {
            this.desc = desc;
            datas = dropInfo;
        }

        public void Init() {
            txt_title.text = desc;
            if (grids == null) {
                grids = new List<RewardGrid>();
            }
            // Cells beyond the new data count are hidden, not removed.
            for (int i = 0; i < datas.Count; i++)
            {
                GameObject go = null;
                RewardGrid script = null;
                if (i < grids.Count)
                {
                    script = grids[i];
                    script.gameObject.SetActive(true);
                    script.InitGrid(datas[i], true, false, false);
                }
                else {
                    go = ResouceHelper.AddUIWidget(scrollView.gameObject, "RewardGrid", typeof(RewardGrid));
                    // Lets drags on the cell scroll the enclosing scroll view.
                    go.AddComponent<UIDragScrollView>();
                    script = go.GetComponent<RewardGrid>();
                    float padding = i == 0 ? 0 : cellPadding;
                    // Cell i is centered at −width/2 + 5 + 60 + 105·i. Example: width 400 gives x
                    // = −135 for the first cell and −30 for the second, with y fixed at 10.
                    go.transform.localPosition = new Vector2(scrollView.GetComponent<UIPanel>().width/2f*-1+ 5+(cellWidth/2+(cellWidth+padding)*i),10);
                    script.InitGrid(datas[i], true, false, false);
                    grids.Add(script);
                }


            }
            // Reuses hidden cells on a later call when the new list is longer again.
            for (int i = datas.Count; i < grids.Count; i++)
            {
                grids[i].gameObject.SetActive(false);
            }
        }
    }
