/*
 * Represents one cell of the match board: its row and column, its SquareTypes value, the Item on
 * it and the crate layers stacked on it. Type predicates decide whether items may enter or leave
 * the cell. GenItem builds an item from GameManager.gameManager.itemPrefab and either drops it
 * from above the column or places it in the cell. The four GetNeighbor methods take a string that
 * routes each direction to a same-color flood fill, a special-item chain or a one-step neighbor
 * effect. The fills write into shared lists on PlayManager.playManager and rely on those lists to
 * stop revisiting.
 */
using System.Collections.Generic;
using UnityEngine;

public class Square : MonoBehaviour
{
    /// <summary>
    /// Item currently on this cell, or null; GenItem sets it, and the neighbor searches skip cells
    /// where it is null.
    /// </summary>
    public Item item;
    /// <summary>
    /// Crate layer objects with the topmost last; DestroyMuXiang removes from the end and turns the
    /// cell into 方块 when the list empties.
    /// </summary>
    public List<GameObject> block=new List<GameObject>();
    public int row;
    public int col;

    
    public SquareTypes Squaretype = SquareTypes.无;
    public AudioSource audioSource;

    public AudioClip audioClip;


    /// <summary>
    /// 是否在销毁
    /// </summary>
    public bool destroying;


    //播放音效
    public void Bgmbofang()
    {
        // Reads the same key the settings window writes, defaulting to 1, so effects play when the
        // key was never saved.
        if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
        {
            audioSource.clip = audioClip;
            audioSource.Play();
        }
        else
        {
            audioSource.Pause();
        }

    }

    public bool IsNone() {
        return Squaretype == SquareTypes.无;

    }

    public bool IsHavebubble() {
        return Squaretype == SquareTypes.泡泡;
    }

    public bool IsHavemuxiang() {
        return Squaretype == SquareTypes.木箱;
    }

    public bool IsHavebing()
    {
        return Squaretype == SquareTypes.WIREBLOCK;
    }

    public bool IsHavebing1()
    {
        return Squaretype == SquareTypes.WIREBLOCK1;
    }

    public bool IsHaveDestroybleObstacle()
    {
        return Squaretype == SquareTypes.木箱 || Squaretype == SquareTypes.THRIVING;
    }

    public bool CanGoOut()
    {
        return Squaretype != SquareTypes.WIREBLOCK && Squaretype != SquareTypes.WIREBLOCK1;
    }

    /// <summary>
    /// False for 木箱, 石墙, 无 and THRIVING; any other type, including both WIREBLOCK types, can take
    /// an item.
    /// </summary>
    public bool CanGoInto()
    {
        return Squaretype != SquareTypes.木箱 && Squaretype != SquareTypes.石墙 && Squaretype != SquareTypes.无 && Squaretype != SquareTypes.THRIVING;
    }

    public bool IsHaveSolidAbove() {
        // GetNeighborTop treats row - 1 as the cell above, so counting down from row checks this
        // cell and every cell above it in the same column. It returns true at the first crate,
        // stone wall or THRIVING.
        for (int i = row;i>=0;i-- ) {

            if (PlayManager.playManager.GetSquare(col, i, false).Squaretype == SquareTypes.木箱 || PlayManager.playManager.GetSquare(col, i, false).Squaretype == SquareTypes.石墙 || PlayManager.playManager.GetSquare(col, i, false).Squaretype == SquareTypes.THRIVING)
            {
                return true;
            }

        }

        return false;
    }




    /// <summary>
    /// 生成物体
    /// </summary>
    /// <param name="falling"></param>
    /// <param name="currentType"></param>
    /// <param name="FixedColor"></param>
    /// <param name="MoRenColor"></param>
    /// <returns></returns>
    public Item GenItem(bool falling=true , ItemsTypes currentType=ItemsTypes.颜色, bool FixedColor=false ,int MoRenColor=0)
    {
        // Because CanGoInto is always false for 无, every 无 cell returns null here; any other type,
        // even 木箱 or 石墙, goes on to get an item.
        if (IsNone()) {   //无 才继续
            if (CanGoInto() == false) { //不是空格子可以生成
                return null; //只要没有这个方块就返回
            }
        }
            

        GameObject ob = Instantiate(GameManager.gameManager.itemPrefab);  //生成的迁
        ob.transform.localScale = Vector2.one * 1.0f;
        item = ob.GetComponent<Item>();
        item.square = this;


        item.currentType = currentType;  //当前类型


        //固定颜色
        item.FixedColor = FixedColor;
        if (item.FixedColor) {
            item.MoRenColor = MoRenColor; //默认颜色
        }

        // Lower row numbers sort in front: row 0 gets order 100, row 7 gets 93.
        item.sprRenderer.sortingOrder = 100 - row;


        // The square's grandparent must hold a child named Items; otherwise Transform.Find returns
        // null and the item ends up at the scene root.
        ob.transform.SetParent(transform.parent.parent.Find("Items"));

        if (falling)
        {

            // Counts the items spawned falling into this column, and the count lifts the start
            // height. With a squareHeight of 1, the first spawn starts at y = 1 + 1 × 1.2 × 0.1 =
            // 1.12 and the second at 1.24, which stacks them above the board.
            PlayManager.playManager.DiaoLuoNumber[col]++;
            //生成的时候下落
            ob.transform.position = new Vector3(transform.position.x, 1f + PlayManager.playManager.DiaoLuoNumber[col] * (PlayManager.playManager.squareHeight + 0.2f) * 0.1f, transform.position.z) + Vector3.back * 0.2f;

            item.justCreatedItem = true;
            item.StartFalling();

        }
        else
        {
            ob.transform.position = this.transform.position + Vector3.back * 0.2f;
        }



        return item;
    }

    /// <summary>
    /// 左方格子
    /// </summary>
    /// <param name="GetType"></param>
    public void GetNeighborLeft(string GetType = "获取相同颜色")
    {

        if (col == 0)
        {  
            return;
        }

        // The GetType string picks the action for the neighbor cell, and all four directions use
        // the same three strings; any other string does nothing.
        if (GetType=="获取相同颜色")
        {
            SameNeighbor(col - 1, row);
        }else  if (GetType=="获取连续炸弹")
        {
            GetContinuousBomb(col - 1, row);
        }else  if (GetType=="触发邻居事件")
        {
            NeighborEvent(col - 1, row);
        }
    }

    /// <summary>
    /// 右方格子
    /// </summary>
    /// <param name="GetType"></param>
    public void GetNeighborRight(string GetType = "获取相同颜色")
    {
        if (col >= GameManager.gameManager.maxCols)
        {
            return;
        }

        if (GetType == "获取相同颜色")
        {
            SameNeighbor(col + 1, row);
        }
        else if (GetType == "获取连续炸弹")
        {
            GetContinuousBomb(col + 1, row);
        }
        else if (GetType == "触发邻居事件")
        {
            NeighborEvent(col + 1, row);
        }
    }

    /// <summary>
    /// 上方格子
    /// </summary>
    /// <param name="GetType"></param>
    public void GetNeighborTop(string GetType = "获取相同颜色")
    {
        if (row == 0)
        {
            return;
        }

        if (GetType == "获取相同颜色")
        {
            SameNeighbor(col, row - 1);
        }
        else if (GetType == "获取连续炸弹")
        {
            GetContinuousBomb(col, row - 1);
        }
        else if (GetType == "触发邻居事件")
        {
            NeighborEvent(col, row - 1);
        }

    }

    /// <summary>
    /// 下方格子
    /// </summary>
    /// <param name="GetType"></param>
    public void GetNeighborBottom(string GetType = "获取相同颜色")
    {
        if (row>= GameManager.gameManager.maxRows)
        {
            return;
        }

        if (GetType == "获取相同颜色")
        {
            SameNeighbor(col, row + 1);
        }
        else if (GetType == "获取连续炸弹")
        {
            GetContinuousBomb(col, row + 1);
        }
        else if (GetType == "触发邻居事件")
        {
            NeighborEvent(col, row + 1);
        }
    }

    /// <summary>
    /// 得到消除邻居
    /// </summary>
    public void GetSameColor() {
        // Starts a flood fill of same-colored ordinary items into
        // PlayManager.playManager.SameColor; this cell's item must not be null, because
        // SameNeighbor reads its color.
        GetNeighborLeft();
        GetNeighborRight();
        GetNeighborTop();
        GetNeighborBottom();
    }



    /// <summary>
    /// 判断是否是相同颜色
    /// </summary>
    /// <param name="nextCol"></param>
    /// <param name="nextRow"></param>
    public void SameNeighbor(int nextCol,int nextRow)
    {
        Square nextSquare = PlayManager.playManager.GetSquare(nextCol, nextRow,false);
        // The Contains test is what ends the recursion. Example: two adjacent reds A and B,
        // starting at A. B is added and searches; it finds A and adds it. A then finds B already
        // listed and stops, so the list holds both. A lone item adds nothing, not even itself.
        if (nextSquare != null && nextSquare.item != null&& nextSquare.item.currentType== ItemsTypes.颜色 && nextSquare.item.color == this.item.color && PlayManager.playManager.SameColor.Contains(nextSquare) ==false)
        {
            PlayManager.playManager.SameColor.Add(nextSquare);
            nextSquare.GetSameColor(); //递归
        }

    }

    /// <summary>
    /// 得到连续炸弹
    /// </summary>
    public void GetNeighborBomb()
    {
        GetNeighborLeft("获取连续炸弹");
        GetNeighborRight("获取连续炸弹");
        GetNeighborTop("获取连续炸弹");
        GetNeighborBottom("获取连续炸弹");

    }


    /// <summary>
    /// Chains through adjacent special items and sorts each into NeighbourBomb's list for its type
    /// (horizontal rocket, vertical rocket, bomb, 消除球). An ordinary item or an empty cell ends that
    /// branch, and the per-list Contains test stops repeats.
    /// </summary>
    public void GetContinuousBomb(int nextCol,int nextRow)
    {
        Square nextSquare = PlayManager.playManager.GetSquare(nextCol, nextRow, false);
        if (nextSquare != null&& nextSquare.item != null)
        {
            if (nextSquare.item.currentType == ItemsTypes.火箭_横)
            {
                if (PlayManager.playManager.NeighbourBomb.rocket_horizontal.Contains(nextSquare)==false)
                {
                    PlayManager.playManager.NeighbourBomb.rocket_horizontal.Add(nextSquare);
                    nextSquare.GetNeighborBomb();//递归
                }


            }else if (nextSquare.item.currentType == ItemsTypes.火箭_竖)
            {
                if (PlayManager.playManager.NeighbourBomb.rocket_vertical.Contains(nextSquare) == false)
                {
                    PlayManager.playManager.NeighbourBomb.rocket_vertical.Add(nextSquare);
                    nextSquare.GetNeighborBomb();//递归
                }
            }
            else if (nextSquare.item.currentType == ItemsTypes.炸弹)
            {
                if (PlayManager.playManager.NeighbourBomb.BOMB.Contains(nextSquare) == false)
                {
                    PlayManager.playManager.NeighbourBomb.BOMB.Add(nextSquare);
                    nextSquare.GetNeighborBomb();  //递归
                }
            }
            else if (nextSquare.item.currentType == ItemsTypes.消除球)
            {
                if (PlayManager.playManager.NeighbourBomb.ALLBOMB.Contains(nextSquare) == false)
                {
                    PlayManager.playManager.NeighbourBomb.ALLBOMB.Add(nextSquare);
                    nextSquare.GetNeighborBomb();  //递归
                }
            }

        }
    }

    /// <summary>
    /// 触发邻居事件
    /// </summary>
    public void TriggerEventsNeighbor() {
        // Affects the four direct neighbors once, without recursion: crates lose a layer and qiqiu
        // items get DestroyBalloon.
        GetNeighborLeft("触发邻居事件");
        GetNeighborRight("触发邻居事件");
        GetNeighborTop("触发邻居事件");
        GetNeighborBottom("触发邻居事件");
    }

    /// <summary>
    /// 销毁木箱
    /// </summary>
    public void DestroyMuXiang() {
        if (IsHavemuxiang()) {
            // Counts layers removed, not crates, so a three-layer crate adds 3 over three hits.
            PlayManager.playManager.destroy_MuXiangCount++;
            // Removes the top crate layer only, after a 0.05 second delay; the cell is a normal
            // square once the last layer is gone.
            Destroy(block[block.Count - 1], 0.05f);
            block.Remove(block[block.Count - 1]);
            if (block.Count == 0)
            {
                Squaretype = SquareTypes.方块;
            }
        }


    }

    /// <summary>
    /// 触发邻居的种种
    /// </summary>
    /// <param name="nextCol"></param>
    /// <param name="nextRow"></param>
    public void NeighborEvent(int nextCol, int nextRow)
    {
        Square nextSquare = PlayManager.playManager.GetSquare(nextCol, nextRow, false);
        if (nextSquare != null)
        {
            
            if (nextSquare.Squaretype == SquareTypes.木箱)
            {
                nextSquare.DestroyMuXiang();
            }

            if (nextSquare.item != null && nextSquare.item.currentType==ItemsTypes.qiqiu)
            {
                //销毁气球
                nextSquare.item.DestroyBalloon();
            }



        }
    }



}
