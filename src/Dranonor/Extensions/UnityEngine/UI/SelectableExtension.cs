/*
 * Sets explicit keyboard or pad navigation between UI Selectables. One method copies four given
 * targets onto a single Selectable, and the other wires a grid given as a list of rows. For the
 * grid, empty rows are first removed from the caller's list, the first item is selected, and then
 * each item gets up, down, left and right targets. Rows may differ in length, and moving up or
 * down into a shorter row lands on its last item. Loop flags and fixed edge targets decide where
 * the outer edges point.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

namespace Dranonor.Extensions.UnityEngine.UI
{
    public static class SelectableExtension
    {
        public class SelectNavigationParam
        {
            public Selectable UpObject;
            public Selectable DownObject;
            public Selectable LeftObject;
            public Selectable RightObject;
        }

        /// <summary>
        /// A null field in navigationParam leaves that direction without a target, since Explicit
        /// mode only follows the given links.
        /// </summary>
        public static void NavigationSetting(this Selectable selectable, SelectNavigationParam navigationParam)
        {
            var navi = new Navigation();
            navi.mode = Navigation.Mode.Explicit;
            navi.selectOnUp = navigationParam.UpObject;
            navi.selectOnDown = navigationParam.DownObject;
            navi.selectOnLeft = navigationParam.LeftObject;
            navi.selectOnRight = navigationParam.RightObject;
            selectable.navigation = navi;
        }
        
        /// <summary>
        /// Holds the edge overrides and loop flags for AutoSettingNavigate; an override wins over
        /// looping when both apply.
        /// </summary>
        public class NavigateSetParam {
            public Selectable TopSelectable = null;
            public Selectable BtmSelectable = null;
            public Selectable LeftSelectable = null;
            public Selectable RightSelectable = null;
            public bool SideLoop = true;
            public bool VerticalLoop = true;


        }
        
        public static  void AutoSettingNavigate<T>(this List<List<T>> selList,NavigateSetParam navigateSetParam = null) where T : Selectable
        {
            if (navigateSetParam == null) navigateSetParam = new NavigateSetParam();   
            
            //空のリストだったら消す
            for (int i = 0; i < selList.Count; i++)
            {
                // Removing a row shifts later rows down, so i steps back to check the row that
                // moved into this slot; this changes the caller's list.
                if (selList[i].Count == 0)
                {
                    selList.RemoveAt(i);
                    i--;
                }                
            }; 
            
            for (int i = 0; i < selList.Count; i++)
            {
                for (int j = 0; j < selList[i].Count; j++)
                {
                    // Selects the first item of the first row; if every row was empty, the loops
                    // never run and nothing is selected.
                    if (i == 0 && j == 0)
                    {
                        selList[i][j].Select();
                    }

                    Navigation navigation = new Navigation();
                    navigation.mode = Navigation.Mode.Explicit;
                                        
                    // The first row links up to the last row, or to TopSelectable when set; with
                    // VerticalLoop off and no TopSelectable, its up target stays empty.
                    if (i == 0)
                    {
                        int x = j;
                        // Clamps the column to the target row's last index, so j = 4 against a row
                        // of 3 items gives x = 2.
                        if (j>selList[selList.Count-1].Count-1)
                        {
                            x = selList[selList.Count-1].Count-1;
                        }
                        //縦ループする時は上下最後に選択するオブジェクトを決める
                        if (navigateSetParam.VerticalLoop)
                        {
                            navigation.selectOnUp = selList[selList.Count-1][x];             
                        }

                        //topだけ決め打ちで方向を決めることが出来る
                        if (navigateSetParam.TopSelectable != null)
                        {
                            navigation.selectOnUp = navigateSetParam.TopSelectable;
                        }

                    }
                    else
                    {
                        int x = j;
                        if (j>selList[i-1].Count-1)
                        {
                            x = selList[i-1].Count-1;
                        }
                        // Every other row links up to the row above, at the same column after
                        // clamping.
                        navigation.selectOnUp = selList[i-1][x];   
                    }
                    
                    //最後の項目だったら上下最後に選択する項目を決める
                    if (i == selList.Count-1)
                    {
                        // The last row wraps down to the first row. With only one row, both the up
                        // and down branches run, so with VerticalLoop on each item's up and down
                        // point to itself.
                        int x = j;
                        if (j>selList[0].Count-1)
                        {
                            x = selList[0].Count-1;
                        }
                        if (navigateSetParam.VerticalLoop)
                        {
                            navigation.selectOnDown = selList[0][x];          
                        }
                        //btmだけ決め打ちで方向を決めることが出来る
                        if (navigateSetParam.BtmSelectable != null)
                        {
                            // BtmSelectable is applied after the loop target, so it replaces it.
                            navigation.selectOnDown = navigateSetParam.BtmSelectable;
                        }

                    }
                    else
                    {
                        int x = j;
                        if (j>selList[i+1].Count-1)
                        {
                            x = selList[i+1].Count-1;
                        }
                        // Middle rows link down to the next row, at the same column after
                        // clamping.
                        navigation.selectOnDown = selList[i+1][x];   
                    }

                    // A one-item row only takes this branch, which also gives it the right edge of
                    // the last item. With SideLoop on, both its left and right point to itself.
                    if (j == 0)
                    {
                        if (navigateSetParam.SideLoop)
                        {
                            // With SideLoop on, the first item's left target wraps to the last
                            // item in its row.
                            navigation.selectOnLeft = selList[i][selList[i].Count-1];                    
                        }

                        if (navigateSetParam.LeftSelectable != null)
                        {
                            navigation.selectOnLeft = navigateSetParam.LeftSelectable;   
                        }

                        if (selList[i].Count>1)
                        {
                            navigation.selectOnRight = selList[i][j+1];  
                        }
                        else
                        {
                            if (navigateSetParam.SideLoop)
                            {
                                navigation.selectOnRight = selList[i][0];
                            }

                            if (navigateSetParam.RightSelectable != null)
                            {
                                navigation.selectOnRight = navigateSetParam.RightSelectable;
                            }
                        }
                    }
                    else if(j == selList[i].Count-1)
                    {
                        // The last item wraps right to the row's first item, unless
                        // RightSelectable overrides it.
                        if (navigateSetParam.SideLoop)
                        {
                            navigation.selectOnRight = selList[i][0];                   
                        }

                        if (navigateSetParam.RightSelectable != null)
                        {
                            navigation.selectOnRight = navigateSetParam.RightSelectable;   
                        }
                        navigation.selectOnLeft = selList[i][j-1];  
                    }
                    else
                    {
                        // Inner items simply link to their direct neighbours.
                        navigation.selectOnLeft = selList[i][j-1];   
                        navigation.selectOnRight = selList[i][j+1];   
                    }

                    // Navigation is a struct, so it is built in full and then assigned back to the
                    // Selectable.
                    selList[i][j].navigation = navigation ;

                }
            }
        }
    }
}
