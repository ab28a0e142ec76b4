/*
 * Runs one board piece from spawn to removal. Start decides what the piece becomes: a plain
 * colour, a balloon, a qiaokeli or a zhuanshi, based on spawn budgets kept in PlayManager. The
 * Gen* methods set its type, colour and sprite and use up those budgets. When a match or an effect
 * reaches the piece, a Destroy* method peels the square's bubble and ice layers, updates goal
 * counters and the header UI, adds score and destroys the GameObject. DestroyItem with a click
 * position and DestroyBomb start coroutines that fly grouped pieces into the clicked cell and then
 * create a special there or fire a rocket, bomb or colour-wide effect; BombEvent is the per-cell
 * hit those effects use, and it sets off other specials in chains. GetNearEmptySquares and
 * FallingCor move the piece down its column, and PlayManager lists (SameColor, NeighbourBomb,
 * BeiDongList, zhadanLinShi, HuoJianLinShi) are shared state that the coroutines wait on and
 * remove themselves from.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;



/// <summary>
/// One piece on the board, tied to the Square in square, whose item field points back here.
/// DestroyItem, DestroyBalloon, DestroyZhuanshi, DestroyQiaokeli and the merge followers null that
/// field before destroying the GameObject.
/// </summary>
public class Item : MonoBehaviour
{
    /// <summary>
    /// Cap on how many balloons may be on the board at once for the random spawn path. Start always
    /// replaces this default with seat_num, plus 5 below level 10.
    /// </summary>
    public int qiqiucount = 30;
    
    /// <summary>
    /// Start reads a preset value here to pick the spawn path, the Gen* methods and GenSpecial
    /// overwrite it, and BombEvent and TeXiao_SameBomb dispatch on it.
    /// </summary>
    public ItemsTypes currentType;
    /// <summary>
    /// Plain pieces hold a colour index from 0 to colorLimit − 1, which indexes items and
    /// fangKuaiTeXiao and maps onto CollectItems. GenSpecial stores 2000 plus the enum value for
    /// rockets and bombs, and 2000 plus the old colour for a 消除球. That keeps specials out of every
    /// colour comparison against 0 to 5.
    /// </summary>
    public int color = -1;
    /// <summary>
    /// When this is true and the type is 颜色, Start skips every spawn budget and GenColor uses
    /// MoRenColor.
    /// </summary>
    public bool FixedColor;
    /// <summary>
    /// The cell holding this piece. GetNearEmptySquares reassigns it before the fall animation
    /// starts.
    /// </summary>
    public Square square;
    /// <summary>
    /// Re-entry guard. Each destroy path returns at once when it is set, and BombEvent skips such
    /// pieces, so overlapping sweeps clear a piece only once. TeXiao_SameColor clears it again on
    /// the clicked piece that stays on as a special.
    /// </summary>
    public bool destroying;
    public float xScale;
    public float yScale;
    public Animator anim;
    /// <summary>
    /// True while FallingCor runs. BombEvent ignores falling pieces, and GetNearEmptySquares will
    /// not move one.
    /// </summary>
    public bool falling;
    /// <summary>
    /// Cleared by FallingCor when a fall ends.
    /// </summary>
    public bool justCreatedItem;
    public SpriteRenderer sprRenderer;
    public int SameNumber;
    /// <summary>
    /// Set by BombEvent when another effect reaches this special and isZhuDong is false. It sends
    /// TeXiao_SameBomb down the direct-fire path and makes the piece score 100 instead of its
    /// type's own score.
    /// </summary>
    public bool isBeiDong;
    /// <summary>
    /// Stops BombEvent from marking the piece isBeiDong or adding its square to BeiDongList. The
    /// colour-conversion and whole-board effects set it.
    /// </summary>
    public bool isZhuDong;
    /// <summary>
    /// BombEvent ignores a rocket with this flag. TeXiao_SameBomb fires it directly, and on removal
    /// it leaves HuoJianLinShi and scores 500.
    /// </summary>
    public bool isLinShiHuoJian;
    /// <summary>
    /// Set on rockets made by 随机颜色换火箭 so that each fires on the direct path instead of waiting on a
    /// merge group.
    /// </summary>
    public bool issuijiyansehuanhuojian;
    /// <summary>
    /// Marks a bomb made by 随机颜色换炸弹. BombEvent will not set it off, and on removal it leaves
    /// zhadanLinShi and scores 800.
    /// </summary>
    public bool isZhaDanLinShi;
    /// <summary>
    /// Read only by the direct-fire condition in TeXiao_SameBomb.
    /// </summary>
    public bool isDaoJu;
    /// <summary>
    /// Colour that GenColor uses when FixedColor is true.
    /// </summary>
    public int MoRenColor;
    /// <summary>
    /// Last effect object taken from GameObjectPool. Each GetPool call overwrites it, so HuiShou
    /// can return only the most recent one.
    /// </summary>
    private GameObject g;
    /// <summary>
    /// Picks what this piece becomes on spawn. A preset type is honoured first; everything else
    /// goes through a random path. That path prefers balloons while any remain unspawned and
    /// otherwise tries a collectible. Start never places a collectible in the bottom row; such
    /// cells fall back to other outcomes.
    /// </summary>
    void Start()
    {
        // Levels below 10 allow five extra balloons on the board. With seat_num 6 the cap is 11
        // there and 6 from level 10 on.
        if(GameManager.gameManager.openLevel<10)
        {
            qiqiucount = PlayerInfoData.playerInfoData.seat_num+5;
        } 
        else
        {
            qiqiucount = PlayerInfoData.playerInfoData.seat_num;
        }
        // A fixed colour ignores every budget and random roll below.
        if (currentType == ItemsTypes.颜色 && FixedColor)
        {
            GenColor();
        }
        else
        {
            // A preset balloon still needs an unspawned balloon and at most 40 balloons already on
            // the board; otherwise the cell gets a plain colour.
            if (currentType == ItemsTypes.qiqiu)//这个气气的小球
            {
                // Balloons on the board = BalloonCount − NotGen_BalloonCount −
                // destroy_BalloonCount. For example, 60 total, 15 unspawned and 10 destroyed gives
                // 35, which is within 40, so a balloon spawns.
                if (PlayManager.playManager.NotGen_BalloonCount > 0 && (PlayManager.playManager.BalloonCount - PlayManager.playManager.NotGen_BalloonCount - PlayManager.playManager.destroy_BalloonCount) <= 40)//如果有未生成的气球且现有球球的数量小于40
                {
                    GenBalloon();
                }
                else
                {
                    GenColor();
                }
            }
            else if (currentType == ItemsTypes.zhuanshi &&  square.row != GameManager.gameManager.maxRows - 1)
            {
                Debug.Log("playManager.NotGen_ZhuanshiCount " + PlayManager.playManager.NotGen_ZhuanshiCount);
                // Each GenZhuanShi uses one unit of NotGen_ZhuanshiCount, so once the budget
                // reaches 0 a preset cell turns into a colour.
                if (PlayManager.playManager.NotGen_ZhuanshiCount > 0)
                {
                    GenZhuanShi();//生成材料
                }
                else
                {
                    GenColor();
                }
            }
            else if (currentType == ItemsTypes.qiaokeli && square.row != GameManager.gameManager.maxRows - 1)
            {
                Debug.Log("PlayManager.playManager.NotGen_QiaoKeLiCount" + PlayManager.playManager.NotGen_QiaoKeLiCount);
                if (PlayManager.playManager.NotGen_QiaoKeLiCount > 0)
                {
                    GenQiaoKeLi();
                }
                else
                {
                    GenColor();
                }
            }
            else                  //正常关卡生成颜色
            {
                // A preset zhuanshi or qiaokeli in the bottom row also arrives in this path, where
                // it can become a balloon or a colour but not a collectible. While balloons remain
                // unspawned, the choice is only between balloon and colour; collectibles are tried
                // only after every balloon has spawned.
                if (PlayManager.playManager.NotGen_BalloonCount > 0)
                {
                    // The chance rises from 40 toward 70 with the ratio of DeFen to game_point ×
                    // openLevel. For example, DeFen 500, game_point 100 and level 10 give 40 + 30
                    // × 0.5 = 55 percent. The ratio has no upper bound here, so a score above that
                    // product pushes the chance past 70.
                    float balloonChance = 40 + (30 *((float)PlayManager.playManager.DeFen / (float)(PlayerInfoData.playerInfoData.game_point * GameManager.gameManager.openLevel)));
                    // Exclusive upper bound for the next jiange roll. Above level 10 the gap
                    // between balloons is shorter.
                    int gapRange = 3;
                    if (GameManager.gameManager.openLevel > 10)//第10关开始
                    {
                        gapRange = 2;
                    }
                    Debug.Log("aaaaaa" + balloonChance);
                    // Three conditions must all hold. The roll must beat balloonChance. At least
                    // jiange colour pieces must have spawned since the last balloon
                    // (now_color_count is raised by GenColor). And the board must hold no more
                    // balloons than qiqiucount.
                    if (UnityEngine.Random.Range(0, 100) < balloonChance && PlayManager.playManager.now_color_count >= PlayManager.playManager.jiange && (PlayManager.playManager.BalloonCount - PlayManager.playManager.NotGen_BalloonCount - PlayManager.playManager.destroy_BalloonCount) <= qiqiucount)
                    {
                        // Random.Range with ints excludes the upper bound. So gapRange = 3 gives a
                        // gap of 0 to 2 colours, and gapRange = 2 gives 0 or 1.
                        PlayManager.playManager.jiange = UnityEngine.Random.Range(0, gapRange);
                        // Restarts the gap count. GenBalloon does not touch it, so the next
                        // balloon waits for jiange more GenColor calls.
                        PlayManager.playManager.now_color_count = 0;
                        GenBalloon();
                    }
                    else
                    {
                        GenColor();
                    }
                }
                else
                {
                    // 0 tries a qiaokeli and 1 tries a zhuanshi; each falls back to a colour.
                    int collectible = UnityEngine.Random.Range(0, 2);//随机生成0或1
                    Debug.Log("I:" + collectible);
                    if (collectible == 0)
                    {
                        Debug.Log("PlayManager.playManager.NotGen_QiaoKeLiCount" + PlayManager.playManager.NotGen_QiaoKeLiCount);
                        // The collectible spawns if its budget is positive and either a 10 percent
                        // roll passes or limitNumber / limit is below a random 0–1 value. With
                        // limitNumber 5 and limit 20 the ratio is 0.25, so the second test passes
                        // about 75 percent of the time and the two together about 77.5 percent.
                        if (PlayManager.playManager.NotGen_QiaoKeLiCount > 0 && (UnityEngine.Random.Range(0, 100) < 10 || (float)PlayManager.playManager.limitNumber / (float)GameManager.gameManager.limit < UnityEngine.Random.Range(0f, 1f)))
                        {

                            // The row is checked after the budget test, so a bottom-row cell uses
                            // up no budget and becomes a colour.
                            if (square.row != (GameManager.gameManager.maxRows - 1))
                            {
                                GenQiaoKeLi();
                            }
                            else
                            {
                                GenColor();
                            }
                        }
                        else
                        {
                            GenColor();
                        }
                    }
                    else
                    {
                        // Same rule as the qiaokeli branch, applied to NotGen_ZhuanshiCount.
                        if (PlayManager.playManager.NotGen_ZhuanshiCount > 0 && (UnityEngine.Random.Range(0, 100) < 10 || (float)PlayManager.playManager.limitNumber / (float)GameManager.gameManager.limit < UnityEngine.Random.Range(0f, 1f)))
                        {
                            if (square.row != (GameManager.gameManager.maxRows - 1))
                            {
                                GenZhuanShi();
                            }
                            else
                            {
                                GenColor();
                            }
                        }
                        else
                        {
                            GenColor();
                        }
                    }
                }
            }//到最后颜色生成
        }
        
    }

    /// <summary>
    /// Makes the piece a plain colour and counts it in now_color_count, which Start compares with
    /// jiange before allowing the next balloon. Without FixedColor the colour is first drawn
    /// uniformly. It may then be replaced, by chance, with one that differs from or matches the
    /// left, right and lower neighbours.
    /// </summary>
    public void GenColor()
    {
        PlayManager.playManager.now_color_count += 1;
        currentType = ItemsTypes.颜色;
        int row = square.row;
        int col = square.col;
        // Fixed pieces keep MoRenColor and skip the neighbour logic entirely.
        int newColor = MoRenColor;
        if (!FixedColor)
        {
            newColor = UnityEngine.Random.Range(0, GameManager.gameManager.colorLimit);
            // The chance to avoid neighbours falls as more colours are in play: colorLimit 4 gives
            // 60 − 20 = 40 percent. If that roll fails, a second roll picks the match-neighbours
            // branch at −10 + 5 × 4 = 10 percent, which is 6 percent overall. The remaining 54
            // percent keep the uniform draw.
            if (UnityEngine.Random.Range(0, 100) < 60 - 5 * GameManager.gameManager.colorLimit)
            {
                // Gathers each colour that none of the checked neighbours holds.
                List<int> farColors = new List<int>();
                for (int i = 0; i < GameManager.gameManager.colorLimit; i++)
                {
                    bool notNearby = true;
                    // The left neighbour counts when it passes CanGoInto; the right and lower
                    // neighbours use CanGoOut instead. A null square or an empty square adds
                    // nothing.
                    if (col > 0)
                    {
                        Square square = PlayManager.playManager.GetSquare(col - 1, row, false);
                        if (square != null && square.item != null)
                        {
                            if (square.CanGoInto() && square.item.color == i)
                            {
                                notNearby = false;
                            }
                        }
                    }
                    if (col < GameManager.gameManager.maxCols - 1)
                    {
                        Square square = PlayManager.playManager.GetSquare(col + 1, row, false);
                        if (square != null && square.item != null)
                        {
                            if (square.CanGoOut() && square.item.color == i)
                            {
                                notNearby = false;
                            }
                        }
                    }
                    // row + 1 is the cell underneath, since falling pieces move to higher row
                    // numbers. The null check covers a missing square there.
                    if (row < GameManager.gameManager.maxRows)
                    {
                        Square square = PlayManager.playManager.GetSquare(col, row + 1, false);
                        if (square != null && square.item != null)
                        {
                            if (square.CanGoOut() && square.item.color == i)
                            {
                                notNearby = false;
                            }
                        }
                    }
                    // A colour survives only when all three checks left notNearby set.
                    if (notNearby)
                    {
                        farColors.Add(i);
                    }
                }
                // If every colour is next to this cell, farColors is empty and the plain random
                // colour from above is kept.
                if (farColors.Count > 0)
                {
                    newColor = farColors[UnityEngine.Random.Range(0, farColors.Count)];
                }
            }
            else if (UnityEngine.Random.Range(0, 100) < -10 + 5 * GameManager.gameManager.colorLimit)
            {
                // Reached only when the first roll fails. With colorLimit 2 the threshold is 0, so
                // this branch never runs. It mirrors the loop above but gathers colours that at
                // least one checked neighbour holds, which makes a ready-made match more likely.
                List<int> nearColors = new List<int>();
                for (int j = 0; j < GameManager.gameManager.colorLimit; j++)
                {
                    bool notNearby = true;
                    if (col > 0)
                    {
                        Square square = PlayManager.playManager.GetSquare(col - 1, row, false);
                        if (square != null && square.item != null)
                        {
                            if (square.CanGoInto() && square.item.color == j)
                            {
                                notNearby = false;
                            }
                        }
                    }
                    if (col < GameManager.gameManager.maxCols - 1)
                    {
                        Square square = PlayManager.playManager.GetSquare(col + 1, row, false);
                        if (square != null && square.item != null)
                        {
                            if (square.CanGoOut() && square.item.color == j)
                            {
                                notNearby = false;
                            }
                        }
                    }
                    if (row < GameManager.gameManager.maxRows)
                    {
                        Square square = PlayManager.playManager.GetSquare(col, row + 1, false);
                        if (square != null && square.item != null)
                        {
                            if (square.CanGoOut() && square.item.color == j)
                            {
                                notNearby = false;
                            }
                        }
                    }
                    if (!notNearby)
                    {
                        nearColors.Add(j);
                    }
                }
                // With no qualifying neighbour colour, the uniform draw stays.
                if (nearColors.Count > 0)
                {
                     newColor = nearColors[UnityEngine.Random.Range(0, nearColors.Count)];
                }
            }
        }
        color = newColor;
        // ItemLevel[0] is the base look; SetColorLevel later swaps in other levels of the same
        // colour.
        this.sprRenderer.sprite = GameManager.gameManager.items[this.color].ItemLevel[0];//生成的球球颜色
    }
    /// <summary>
    /// Uses one unspawned balloon. DestroyBalloon later raises destroy_BalloonCount, and Start
    /// combines both counts to work out how many balloons are on the board.
    /// </summary>
    public void GenBalloon()
    {
        this.currentType = ItemsTypes.qiqiu;
        PlayManager.playManager.NotGen_BalloonCount--;
        this.sprRenderer.sprite = GameManager.gameManager.balloon_Sprite;
    }

    /// <summary>
    /// Uses one unit of the qiaokeli budget. BombEvent clears this type only in the bottom row.
    /// </summary>
    public void GenQiaoKeLi()
    {
        currentType = ItemsTypes.qiaokeli;
        PlayManager.playManager.NotGen_QiaoKeLiCount--;
        sprRenderer.sprite = GameManager.gameManager.qiaokeli_Sprite;
    }

    /// <summary>
    /// Uses one unit of the zhuanshi budget. Like qiaokeli, BombEvent clears it only in the bottom
    /// row.
    /// </summary>
    public void GenZhuanShi()
    {
        currentType = ItemsTypes.zhuanshi;
        PlayManager.playManager.NotGen_ZhuanshiCount--;
        sprRenderer.sprite = GameManager.gameManager.Zhuanshi_Sprite;
    }

    /// <summary>
    /// Removes a plain piece hit by a match or an effect; repeat calls do nothing. Square layers
    /// are peeled first. Unless PlayManager is in the isShuaXinDaoJuZhuangTai state, it then plays
    /// the colour effect, updates colour targets, triggers neighbours and adds 100 points. The
    /// sound, the SameColor removal and clearing square.item happen in both cases.
    /// </summary>
    public void DestroyItem()
    {
        
        if (!destroying)
        {
            destroying = true;
            DestroyBubble();
            // Destroybing1 runs before Destroybing, so a square that Destroybing switches to
            // WIREBLOCK1 in this call is seen by Destroybing1 only on a later hit.
            Destroybing1();
            Destroybing();
            // While this flag is set, the piece leaves quietly: no effect, no target change, no
            // neighbour events and no score.
            if(!PlayManager.playManager.isShuaXinDaoJuZhuangTai)
            {
                // One effect prefab per colour 0 to 5; any other colour value plays none.
                if (color == 0)
                {
                    GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[0], square.transform.position);
                }
                else if (color == 1)
                {
                    GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[1], square.transform.position);
                }
                else if (color == 2)
                {
                    GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[2], square.transform.position);
                }
                else if (color == 3)
                {
                    GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[3], square.transform.position);
                }
                else if (color == 4)
                {
                    GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[4], square.transform.position);
                }
                else if (color == 5)
                {
                    GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[5], square.transform.position);
                }
                // Hides the first child object at once, because Destroy takes effect only at the
                // end of the frame.
                transform.GetChild(0).gameObject.SetActive(false);


                // Colours 0 to 5 map to CollectItems.Item1 to Item6. Every matching slot drops by
                // one, never below zero, and the header counters are refreshed.
                if (PlayManager.playManager.GuoGuanMuBiao == Target.消除特定颜色)
                {
                    for (int i = 0; i < PlayManager.playManager.collectItems.Length; i++)
                    {
                        if (color == 0 && PlayManager.playManager.collectItems[i] == CollectItems.Item1)
                        {
                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                            {
                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                            }
                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                        }
                        else if (color == 1 && PlayManager.playManager.collectItems[i] == CollectItems.Item2)
                        {
                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                            {
                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                            }
                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                        }
                        else if (color == 2 && PlayManager.playManager.collectItems[i] == CollectItems.Item3)
                        {
                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                            {
                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                            }
                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                        }
                        else if (color == 3 && PlayManager.playManager.collectItems[i] == CollectItems.Item4)
                        {
                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                            {
                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                            }
                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                        }
                        else if (color == 4 && PlayManager.playManager.collectItems[i] == CollectItems.Item5)
                        {
                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                            {
                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                            }
                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                        }
                        else if (color == 5 && PlayManager.playManager.collectItems[i] == CollectItems.Item6)
                        {
                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                            {
                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                            }
                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                        }
                    }
                }    
            
                // Lets neighbouring squares react to the clear. This call and the score run only
                // outside the refresh state.
                this.square.TriggerEventsNeighbor();
                PlayManager.playManager.DefenAdd(100);
                
            }
            this.square.Bgmbofang();
            // Must leave SameColor, because the clicked piece in TeXiao_SameColor waits until that
            // list shrinks to one entry.
            PlayManager.playManager.SameColor.Remove(square);
            square.item = null;
            Destroy(this.gameObject);
        }
    }
    /// <summary>
    /// Clears a piece that belongs to a clicked group merging into itemsTypes at (ClickCol,
    /// ClickRow). Once past the guard, it always triggers neighbours and scores, whatever the
    /// refresh state. It then hands the target update, animation and cleanup to TeXiao_SameColor.
    /// </summary>
    public void DestroyItem(ItemsTypes itemsTypes, int ClickCol, int ClickRow)
    {
        if (!destroying)
        {
            destroying = true;
            DestroyBubble();
            Destroybing1();
            Destroybing();
            square.TriggerEventsNeighbor();
            square.Bgmbofang();
            
            PlayManager.playManager.DefenAdd(100);

            if (this.color == 0)
            {
                GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[0], square.transform.position);
            }
            else if (this.color == 1)
            {
                GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[1], square.transform.position);
            }
            else if (this.color == 2)
            {
                GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[2], square.transform.position);
            }
            else if (this.color == 3)
            {
                GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[3], square.transform.position);
            }
            else if (this.color == 4)
            {
                GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[4], square.transform.position);
            }
            else if (this.color == 5)
            {
                GameObjectPool.instance.GetPool(GameManager.gameManager.fangKuaiTeXiao[5], square.transform.position);
            }

            // The coroutine runs synchronously until its first yield, so target counts have
            // already changed when this call returns.
            StartCoroutine(TeXiao_SameColor(itemsTypes, ClickCol, ClickRow));
        }
    }
    /// <summary>
    /// Animates the merge. Every piece except the clicked one recoils away from the click cell,
    /// flies into it and is destroyed. The clicked piece waits until all the others have left
    /// SameColor, then becomes the special through GenSpecial and stays on its square.
    /// </summary>
    private IEnumerator TeXiao_SameColor(ItemsTypes itemsTypes, int ClickCol, int ClickRow)
    {
        // Lifts merging pieces above resting ones, whose order is 100 − row. For example, ClickRow
        // 3 gives 1497.
        this.sprRenderer.sortingOrder = 1500 - ClickRow;
        if (PlayManager.playManager.GuoGuanMuBiao == Target.消除特定颜色)
        {
            for (int i = 0; i < PlayManager.playManager.collectItems.Length; i++)
            {
                if (color == 0 && PlayManager.playManager.collectItems[i] == CollectItems.Item1)
                {
                    if(PlayManager.playManager.ingrCountTarget[i]>0)
                    {
                        PlayManager.playManager.ingrCountTarget[i] -= 1;
                    }
                    UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                }
                else if (color == 1 && PlayManager.playManager.collectItems[i] == CollectItems.Item2)
                {
                    if (PlayManager.playManager.ingrCountTarget[i] > 0)
                    {
                        PlayManager.playManager.ingrCountTarget[i] -= 1;
                    }
                    UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                }
                else if (color == 2 && PlayManager.playManager.collectItems[i] == CollectItems.Item3)
                {
                    if (PlayManager.playManager.ingrCountTarget[i] > 0)
                    {
                        PlayManager.playManager.ingrCountTarget[i] -= 1;
                    }
                    UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                }
                else if (color == 3 && PlayManager.playManager.collectItems[i] == CollectItems.Item4)
                {
                    if (PlayManager.playManager.ingrCountTarget[i] > 0)
                    {
                        PlayManager.playManager.ingrCountTarget[i] -= 1;
                    }
                    UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                }
                else if (color == 4 && PlayManager.playManager.collectItems[i] == CollectItems.Item5)
                {
                    if (PlayManager.playManager.ingrCountTarget[i] > 0)
                    {
                        PlayManager.playManager.ingrCountTarget[i] -= 1;
                    }
                    UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                }
                else if (color == 5 && PlayManager.playManager.collectItems[i] == CollectItems.Item6)
                {
                    if (PlayManager.playManager.ingrCountTarget[i] > 0)
                    {
                        PlayManager.playManager.ingrCountTarget[i] -= 1;
                    }
                    UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                }
            }
        }

        // Any piece not on the clicked cell is a follower that flies in and is removed.
        if (this.square.col != ClickCol || this.square.row != ClickRow)
        {
            float startTime = Time.time;
            float speed = 0.7F;
            Vector3 startPos = transform.position;
            // Recoil target: 0.2 units per cell of offset, pointing away from the click cell. The
            // y term is flipped because rows grow downward. A piece two columns right of the click
            // recoils to +0.4 in x.
            Vector3 TanHuanPos = transform.position + new Vector3((this.square.col - ClickCol) * 0.2f, (ClickRow - this.square.row) * 0.2f, 0);
            float distance = Vector3.Distance(startPos, TanHuanPos);
            // Speed scales with distance so recoils of different lengths take about the same time.
            // For example, 0.4 units gives 0.7 × 2 = 1.4.
            speed *= distance / 0.2f;
            float fracJourney = 0;
            while (fracJourney < 1)
            {
                // Speed grows by 0.2 on every physics step, so the recoil accelerates.
                speed += 0.2f;
                float dist = (Time.time - startTime) * speed;
                fracJourney = dist / distance;
                transform.position = Vector3.Lerp(startPos, TanHuanPos, fracJourney);
                yield return new WaitForFixedUpdate();
            }

            transform.position = TanHuanPos;

            startPos = transform.position;
            startTime = Time.time;
            // The second leg heads into the clicked square. Progress is still divided by the
            // recoil distance, so this leg lasts recoil distance ÷ final speed, whatever its real
            // length.
            TanHuanPos = PlayManager.playManager.GetSquare(ClickCol, ClickRow,false).transform.position;
            fracJourney = 0;
            while (fracJourney < 1)
            {

                float dist = (Time.time - startTime) * speed;
                fracJourney = dist / distance;
                transform.position = Vector3.Lerp(startPos, TanHuanPos, fracJourney);
                yield return new WaitForFixedUpdate();
            }
            // Leaving SameColor is what lets the clicked piece's wait loop finish once every
            // follower is gone.
            PlayManager.playManager.SameColor.Remove(square);
            square.item = null;
            Destroy(this.gameObject);
        }
        else
        {
            // Waits until this piece is the only entry left, which happens as the followers land
            // and remove themselves.
            while (PlayManager.playManager.SameColor.Count > 1)
            {
                yield return new WaitForFixedUpdate();
            }
            // Keeps the GameObject and its square link; only type, colour, sprite and sorting
            // order change.
            GenSpecial(itemsTypes);
            
            PlayManager.playManager.SameColor.Remove(square);
            // Reset so the new special can later be set off by DestroyBomb or BombEvent.
            destroying = false;
        }
    }

    /// <summary>
    /// Starts a special piece's effect at (ClickCol, ClickRow) after peeling the square's layers
    /// and triggering neighbours. destroying stays set from here on, so BombEvent will not set the
    /// same special off twice.
    /// </summary>
    public void DestroyBomb(BombSynthesisType bombType, int ClickCol, int ClickRow)
    {
        if (!destroying)
        {
            destroying = true;
            DestroyBubble();
            Destroybing1();
            Destroybing();
            square.TriggerEventsNeighbor();
            // On the direct-fire path, TeXiao_SameBomb runs up to its first yield inside this
            // call. So the first sweep step, and any effect with no wait, happen before
            // DestroyBomb returns.
            StartCoroutine(TeXiao_SameBomb(bombType, ClickCol, ClickRow));
        }
    }
    /// <summary>
    /// Runs a special's effect. A special acting alone fires at once at the given cell. Otherwise
    /// the pieces of a merge group fly into the clicked cell, and the clicked piece fires the
    /// combined bombType. Afterwards the piece leaves its tracking list, adds its score and is
    /// destroyed.
    /// </summary>
    private IEnumerator TeXiao_SameBomb(BombSynthesisType bombType, int ClickCol, int ClickRow)
    {
        int index = 0;
        // Undoes the 2000 offset from GenSpecial to recover a 消除球's colour: 2003 gives colour 3.
        // A ball clears its own colour; another piece takes that of the first 消除球 in the group.
        if (currentType == ItemsTypes.消除球)
        {
            index = color - 2000;
        }
        else if (PlayManager.playManager.NeighbourBomb.ALLBOMB.Count > 0)
        {
            index = PlayManager.playManager.NeighbourBomb.ALLBOMB[0].item.color - 2000;
        }
        // Any of these flags makes the piece act alone even when a merge group exists, so chained,
        // temporary and converted specials never wait on SubBombCount.
        if (PlayManager.playManager.NeighbourBomb.SubBombCount == 1 || isZhaDanLinShi || isBeiDong || isLinShiHuoJian|| isDaoJu || issuijiyansehuanhuojian)
        {
            if (bombType == BombSynthesisType.单发火箭横)
            {
                BGM_Control.bGM_Control.Huojian();
                g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
                // Sound preference from PlayerPrefs, default 1. A value of 1 plays the effect's
                // AudioSource at full volume; anything else mutes it.
                int yinXiao = PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1);
                if (yinXiao == 1)
                {
                    g.transform.GetComponent<AudioSource>().volume = 1;
                }
                else
                {
                    g.transform.GetComponent<AudioSource>().volume = 0;
                }
                // Two pooled rocket effects leave the same cell, one flagged isYou and one isZuo,
                // each with zuoyou enabled.
                g.GetComponent<HuoJianTeXiao>().isYou = true;
                g.GetComponent<HuoJianTeXiao>().zuoyou.SetActive(true);
                g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
                if (yinXiao == 1)
                {
                    g.transform.GetComponent<AudioSource>().volume = 1;
                }
                else
                {
                    g.transform.GetComponent<AudioSource>().volume = 0;
                }
                g.GetComponent<HuoJianTeXiao>().isZuo = true;
                g.GetComponent<HuoJianTeXiao>().zuoyou.SetActive(true);
                transform.GetChild(0).gameObject.SetActive(false);
                // Sweeps outward one column on each side every 0.05 s, skipping the rocket's own
                // cell. With ClickCol 2 on a board 6 wide, it hits 1 and 3, then 0 and 4, then
                // only 5, and stops after three steps.
                int row = ClickRow;
                int ColMin = ClickCol - 1;
                int ColMax = ClickCol + 1;
                while (ColMin >= 0 || ColMax < GameManager.gameManager.maxCols)
                {
                    if (ColMin >= 0)
                    {
                        // BombEvent ignores pieces already destroying, so a cell reached by
                        // several sweeps is cleared once.
                        BombEvent(ColMin, row);
                    }
                    if (ColMax < GameManager.gameManager.maxCols)
                    {
                        BombEvent(ColMax, row);
                    }
                    yield return new WaitForSeconds(0.05f);
                    ColMin--;
                    ColMax++;
                }
            }
            else if (bombType == BombSynthesisType.单发火箭竖)
            {
                // Vertical version: two effects flagged isShang and isXia, then a sweep up and
                // down the column at the same pace.
                BGM_Control.bGM_Control.Huojian();
                g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
                g.GetComponent<HuoJianTeXiao>().isShang = true;
                g.GetComponent<HuoJianTeXiao>().shangxia.SetActive(true);
                int yinXiao = PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1);
                if (yinXiao == 1)
                {
                    g.transform.GetComponent<AudioSource>().volume = 1;
                }
                else
                {
                    g.transform.GetComponent<AudioSource>().volume = 0;
                }
                g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
                g.GetComponent<HuoJianTeXiao>().isXia = true;
                if (yinXiao == 1)
                {
                    g.transform.GetComponent<AudioSource>().volume = 1;
                }
                else
                {
                    g.transform.GetComponent<AudioSource>().volume = 0;
                }
                
                g.GetComponent<HuoJianTeXiao>().shangxia.SetActive(true);
                transform.GetChild(0).gameObject.SetActive(false);
                // Same outward sweep along the column, with both ends advancing together until
                // both leave the board.
                int col = ClickCol;
                int RowMin = ClickRow - 1;
                int RowMax = ClickRow + 1;
                while (RowMin >= 0 || RowMax < GameManager.gameManager.maxRows)
                {
                    if (RowMin >= 0)
                    {
                        BombEvent(col, RowMin);
                    }
                    if (RowMax < GameManager.gameManager.maxRows)
                    {
                        BombEvent(col, RowMax);
                    }
                    yield return new WaitForSeconds(0.05f);
                    RowMin--;
                    RowMax++;
                }
            }
            else if (bombType == BombSynthesisType.三乘三炸弹)
            {
                BGM_Control.bGM_Control.ZhaDan();
                int ColCenter = ClickCol;
                int RowCenter = ClickRow;
                Debug.Log("zhadan");

                g = GameObjectPool.instance.GetPool(GameManager.gameManager.zhaDanBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ColCenter, RowCenter).transform.position);
                if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                {
                    g.transform.GetComponent<AudioSource>().volume = 1;
                }
                else
                {
                    g.transform.GetComponent<AudioSource>().volume = 0;
                }


                // Covers the 3×3 block, including the centre. A piece already destroying, such as
                // the bomb on its own cell, is skipped by BombEvent. At a board corner only 4 of
                // the 9 cells exist.
                for (int row = RowCenter - 1; row <= RowCenter + 1; row++)
                {
                    for (int col = ColCenter - 1; col <= ColCenter + 1; col++)
                    {
                        if ((row >= 0 && row < GameManager.gameManager.maxRows) && (col >= 0 && col < GameManager.gameManager.maxCols))
                        {
                            BombEvent(col, row);
                        }
                    }
                }
            }
            else if (bombType == BombSynthesisType.随机颜色消除)
            {
                {
                    Debug.Log("随机颜色消除1");
                    // Hits every plain piece whose colour equals index. index stays 0 when this
                    // piece is not a 消除球 and ALLBOMB is empty.
                    for (int j = 0; j < GameManager.gameManager.squaresArray.Length; j++)//遍历每一个小方块
                    {
                        if (GameManager.gameManager.squaresArray[j].item != null)
                        {
                            if (GameManager.gameManager.squaresArray[j].item.currentType == ItemsTypes.颜色)
                            {
                                if (GameManager.gameManager.squaresArray[j].item.color == index)
                                {
                                    {
                                        BombEvent(GameManager.gameManager.squaresArray[j].item.square.col, GameManager.gameManager.squaresArray[j].item.square.row);
                                    }
                                }
                            }
                        }
                    }
                    Debug.Log("随机颜色消除");
                }
            }

        }
        else
        {
            // Merge-group path: the same two-leg flight as in TeXiao_SameColor, used by every
            // piece except the clicked one.
            this.sprRenderer.sortingOrder = 1500 - ClickRow;
            if (this.square.col != ClickCol || this.square.row != ClickRow)
            {
                float startTime = Time.time;
                float speed = 0.7F;
                Vector3 startPos = transform.position;
                Vector3 TanHuanPos = transform.position + new Vector3((this.square.col - ClickCol) * 0.2f, (ClickRow - this.square.row) * 0.2f, 0);
                float distance = Vector3.Distance(startPos, TanHuanPos);
                speed *= distance / 0.2f;
                float fracJourney = 0;
                while (fracJourney < 1)
                {
                    speed += 0.2f;
                    float dist = (Time.time - startTime) * speed;
                    fracJourney = dist / distance;
                    transform.position = Vector3.Lerp(startPos, TanHuanPos, fracJourney);
                    yield return new WaitForFixedUpdate();
                }

                transform.position = TanHuanPos;

                startPos = transform.position;
                startTime = Time.time;
                TanHuanPos = PlayManager.playManager.GetSquare(ClickCol, ClickRow,false).transform.position;
                fracJourney = 0;
                while (fracJourney < 1)
                {

                    float dist = (Time.time - startTime) * speed;
                    fracJourney = dist / distance;
                    transform.position = Vector3.Lerp(startPos, TanHuanPos, fracJourney);
                    yield return new WaitForFixedUpdate();
                }

                // A follower removes itself from the NeighbourBomb list for its type and is
                // destroyed. It stops here without firing or scoring, so only the clicked piece
                // does either.
                if (currentType == ItemsTypes.火箭_横)
                {
                    PlayManager.playManager.NeighbourBomb.rocket_horizontal.Remove(this.square);
                }
                else if (currentType == ItemsTypes.火箭_竖)
                {
                    PlayManager.playManager.NeighbourBomb.rocket_vertical.Remove(this.square);
                }
                else if (currentType == ItemsTypes.炸弹)
                {
                    PlayManager.playManager.NeighbourBomb.BOMB.Remove(this.square);
                }
                else if (currentType == ItemsTypes.消除球)
                {
                    PlayManager.playManager.NeighbourBomb.ALLBOMB.Remove(this.square);
                }
                this.square.item = null;
                Destroy(this.gameObject);
                yield break;
            }
            else
            {
                // The clicked piece waits while SubBombCount is above 1; the followers remove
                // themselves from the NeighbourBomb lists above as they land.
                while (PlayManager.playManager.NeighbourBomb.SubBombCount > 1)
                {
                    yield return new WaitForFixedUpdate();
                }
            }


            // Cross rocket: four effects leave the click cell, then the row and column sweeps
            // advance together every 0.05 s until all four fronts have left the board.
            if (bombType == BombSynthesisType.单发十字火箭)
            {
                BGM_Control.bGM_Control.Huojian();
                ShiZiHuoJian(ClickCol, ClickRow);
                transform.GetChild(0).gameObject.SetActive(false);
                int row = ClickRow;
                int ColMin = ClickCol - 1;
                int ColMax = ClickCol + 1;
                int col = ClickCol;
                int RowMin = ClickRow - 1;
                int RowMax = ClickRow + 1;
                while (ColMin >= 0 || ColMax < GameManager.gameManager.maxCols || RowMin >= 0 || RowMax < GameManager.gameManager.maxRows)
                {
                    if (ColMin >= 0)
                    {
                        BombEvent(ColMin, row);
                    }
                    if (ColMax < GameManager.gameManager.maxCols)
                    {
                        BombEvent(ColMax, row);
                    }
                    if (RowMin >= 0)
                    {
                        BombEvent(col, RowMin);
                    }
                    if (RowMax < GameManager.gameManager.maxRows)
                    {
                        BombEvent(col, RowMax);
                    }
                    yield return new WaitForSeconds(0.05f);
                    ColMin--;
                    ColMax++;
                    RowMin--;
                    RowMax++;
                }
            }
            else if (bombType == BombSynthesisType.三发十字火箭)
            {
                {
                    // Three-wide cross: cross effects on the centre and its four neighbours that
                    // lie on the board, then three rows swept sideways and three columns swept
                    // vertically.
                    BGM_Control.bGM_Control.Huojian();
                    int RowB = ClickRow;
                    int RowT = ClickRow - 1;
                    int RowC = ClickRow + 1;
                    int ColL = ClickCol - 1;
                    int ColR = ClickCol + 1;
                    int Col1 = ClickCol - 1;
                    int Col2 = ClickCol;
                    int Col3 = ClickCol + 1;
                    int RowUp = ClickRow - 1;
                    int RowDown = ClickRow + 1;
                    if (RowB < GameManager.gameManager.maxRows && RowB >= 0 && Col2 >= 0 && Col2 < GameManager.gameManager.maxCols)
                    {
                        ShiZiHuoJian(Col2, RowB);
                    }
                    if (RowT < GameManager.gameManager.maxRows && RowT >= 0 && Col2 >= 0 && Col2 < GameManager.gameManager.maxCols)
                    {
                        ShiZiHuoJian(Col2, RowT);
                    }
                    if (RowC < GameManager.gameManager.maxRows && RowC >= 0 && Col2 >= 0 && Col2 < GameManager.gameManager.maxCols)
                    {
                        ShiZiHuoJian(Col2, RowC);
                    }
                    if (RowB < GameManager.gameManager.maxRows && RowB >= 0 && Col1 >= 0 && Col1 < GameManager.gameManager.maxCols)
                    {
                        ShiZiHuoJian(Col1, RowB);
                    }
                    if (RowB < GameManager.gameManager.maxRows && RowB >= 0  && Col3 >= 0 && Col3 < GameManager.gameManager.maxCols)
                    {
                        ShiZiHuoJian(Col3, RowB);
                    }
                    transform.GetChild(0).gameObject.SetActive(false);
                    // The first step already covers the ring around the centre. Sideways it hits
                    // columns ClickCol ± 1 in the three rows, and vertically rows ClickRow ± 1 in
                    // the three columns. So the four corner cells are hit twice, and the second
                    // hit does nothing.
                    while (ColL >= 0 || ColR < GameManager.gameManager.maxCols || RowUp >= 0 || RowDown < GameManager.gameManager.maxRows)
                    {
                        if (ColL >= 0 && RowB < GameManager.gameManager.maxRows && RowB >= 0)
                        {
                            BombEvent(ColL, RowB);
                        }
                        if (ColL >= 0 && RowT < GameManager.gameManager.maxRows && RowT >= 0)
                        {
                            BombEvent(ColL, RowT);
                        }
                        if (ColL >= 0 && RowC < GameManager.gameManager.maxRows && RowC >= 0)
                        {
                            BombEvent(ColL, RowC);
                        }

                        if (ColR < GameManager.gameManager.maxCols && RowB < GameManager.gameManager.maxRows && RowB >= 0)
                        {
                            BombEvent(ColR, RowB);
                        }
                        if (ColR < GameManager.gameManager.maxCols && RowT < GameManager.gameManager.maxRows && RowT >= 0)
                        {
                            BombEvent(ColR, RowT);
                        }
                        if (ColR < GameManager.gameManager.maxCols && RowC < GameManager.gameManager.maxRows && RowC >= 0)
                        {
                            BombEvent(ColR, RowC);
                        }

                        if (RowUp >= 0 && Col1 >= 0 && Col1 < GameManager.gameManager.maxCols)
                        {
                            BombEvent(Col1, RowUp);
                        }
                        if (RowUp >= 0 && Col2 >= 0 && Col2 < GameManager.gameManager.maxCols)
                        {
                            BombEvent(Col2, RowUp);
                        }
                        if (RowUp >= 0 && Col3 >= 0 && Col3 < GameManager.gameManager.maxCols)
                        {
                            BombEvent(Col3, RowUp);
                        }

                        if (RowDown < GameManager.gameManager.maxRows && Col1 >= 0 && Col1 < GameManager.gameManager.maxCols)
                        {
                            BombEvent(Col1, RowDown);
                        }
                        if (RowDown < GameManager.gameManager.maxRows && Col2 >= 0 && Col2 < GameManager.gameManager.maxCols)
                        {
                            BombEvent(Col2, RowDown);
                        }
                        if (RowDown < GameManager.gameManager.maxRows && Col3 >= 0 && Col3 < GameManager.gameManager.maxCols)
                        {
                            BombEvent(Col3, RowDown);
                        }
                        yield return new WaitForSeconds(0.05f);
                        ColL--;
                        ColR++;
                        RowUp--;
                        RowDown++;
                    }
                }
            }
            else if (bombType == BombSynthesisType.七乘七炸弹)
            {
                // Bomb effects on the centre and on each diagonal neighbour that lies on the
                // board. Then BombEvent runs over a 7×7 block clipped to the board: 49 cells in
                // open space, 16 at a corner.
                BGM_Control.bGM_Control.ZhaDan();
                int ColCenter = ClickCol;
                int RowCenter = ClickRow;
                
                if (RowCenter < GameManager.gameManager.maxRows && RowCenter >= 0 && ColCenter >= 0 && ColCenter < GameManager.gameManager.maxCols)
                {
                    g = GameObjectPool.instance.GetPool(GameManager.gameManager.zhaDanBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ColCenter, RowCenter).transform.position);
                    if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                    {
                        g.transform.GetComponent<AudioSource>().volume = 1;
                    }
                    else
                    {
                        g.transform.GetComponent<AudioSource>().volume = 0;
                    }
                }
                if ((RowCenter + 1) < GameManager.gameManager.maxRows && (RowCenter + 1) >= 0 && (ColCenter + 1) >= 0 && (ColCenter + 1) < GameManager.gameManager.maxCols)
                {
                    g = GameObjectPool.instance.GetPool(GameManager.gameManager.zhaDanBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ColCenter + 1, RowCenter + 1).transform.position);
                    if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                    {
                        g.transform.GetComponent<AudioSource>().volume = 1;
                    }
                    else
                    {
                        g.transform.GetComponent<AudioSource>().volume = 0;
                    }
                }
                if ((RowCenter - 1) < GameManager.gameManager.maxRows && (RowCenter - 1) >= 0 && (ColCenter + 1) >= 0 && (ColCenter + 1) < GameManager.gameManager.maxCols)
                {
                    g = GameObjectPool.instance.GetPool(GameManager.gameManager.zhaDanBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ColCenter + 1, RowCenter - 1).transform.position);
                    if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                    {
                        g.transform.GetComponent<AudioSource>().volume = 1;
                    }
                    else
                    {
                        g.transform.GetComponent<AudioSource>().volume = 0;
                    }
                }
                if ((RowCenter - 1) < GameManager.gameManager.maxRows && (RowCenter - 1) >= 0 && (ColCenter - 1) >= 0 && (ColCenter - 1) < GameManager.gameManager.maxCols)
                {
                    g = GameObjectPool.instance.GetPool(GameManager.gameManager.zhaDanBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ColCenter - 1, RowCenter - 1).transform.position);
                    if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                    {
                        g.transform.GetComponent<AudioSource>().volume = 1;
                    }
                    else
                    {
                        g.transform.GetComponent<AudioSource>().volume = 0;
                    }
                }
                if ((RowCenter + 1) < GameManager.gameManager.maxRows && (RowCenter + 1) >= 0 && (ColCenter - 1) >= 0 && (ColCenter - 1) < GameManager.gameManager.maxCols)
                {
                    g = GameObjectPool.instance.GetPool(GameManager.gameManager.zhaDanBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ColCenter - 1, RowCenter + 1).transform.position);
                    if (PlayerPrefs.GetInt("pan_Set_Bool_YinXiao", 1) == 1)
                    {
                        g.transform.GetComponent<AudioSource>().volume = 1;
                    }
                    else
                    {
                        g.transform.GetComponent<AudioSource>().volume = 0;
                    }
                }
                for (int row = RowCenter - 3; row <= RowCenter + 3; row++)
                {
                    for (int col = ColCenter - 3; col <= ColCenter + 3; col++)
                    {
                        if ((row >= 0 && row < GameManager.gameManager.maxRows) && (col >= 0 && col < GameManager.gameManager.maxCols))
                        {
                            BombEvent(col, row);
                        }
                    }
                }
            }
            else if (bombType == BombSynthesisType.随机颜色换火箭)
            {
                // Turns every plain piece of colour index into a rocket. Each one counts toward
                // the colour target first, because once converted its colour is above 2000 and no
                // longer matches. All conversions finish before any rocket fires.
                List<Item> hang = new List<Item>();
                List<Item> shu = new List<Item>();
                {
                    for (int j = 0; j < GameManager.gameManager.squaresArray.Length; j++)//遍历每一个小方块
                    {
                        if (GameManager.gameManager.squaresArray[j].item != null)
                        {
                            if (GameManager.gameManager.squaresArray[j].item.currentType == ItemsTypes.颜色)
                            {
                                if (GameManager.gameManager.squaresArray[j].item.color == index)
                                {
                                    if (PlayManager.playManager.GuoGuanMuBiao == Target.消除特定颜色)
                                    {
                                        for (int i = 0; i < PlayManager.playManager.collectItems.Length; i++)
                                        {
                                            if (index == 0 && PlayManager.playManager.collectItems[i] == CollectItems.Item1)
                                            {
                                                if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                                {
                                                    PlayManager.playManager.ingrCountTarget[i] -= 1;
                                                }
                                                UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                            }
                                            else if (index == 1 && PlayManager.playManager.collectItems[i] == CollectItems.Item2)
                                            {
                                                if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                                {
                                                    PlayManager.playManager.ingrCountTarget[i] -= 1;
                                                }
                                                UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                            }
                                            else if (index == 2 && PlayManager.playManager.collectItems[i] == CollectItems.Item3)
                                            {
                                                if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                                {
                                                    PlayManager.playManager.ingrCountTarget[i] -= 1;
                                                }
                                                UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                            }
                                            else if (index == 3 && PlayManager.playManager.collectItems[i] == CollectItems.Item4)
                                            {
                                                if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                                {
                                                    PlayManager.playManager.ingrCountTarget[i] -= 1;
                                                }
                                                UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                            }
                                            else if (index == 4 && PlayManager.playManager.collectItems[i] == CollectItems.Item5)
                                            {
                                                if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                                {
                                                    PlayManager.playManager.ingrCountTarget[i] -= 1;
                                                }
                                                UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                            }
                                            else if (index == 5 && PlayManager.playManager.collectItems[i] == CollectItems.Item6)
                                            {
                                                if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                                {
                                                    PlayManager.playManager.ingrCountTarget[i] -= 1;
                                                }
                                                UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                            }
                                        }
                                    }
                                    // Even split between horizontal and vertical rockets.
                                    if (UnityEngine.Random.Range(0, 2) == 0)//横向的火箭
                                    {
                                        GameManager.gameManager.squaresArray[j].item.currentType = ItemsTypes.火箭_横;
                                        // The special colour, 2000 plus the type value, keeps the
                                        // rocket out of colour matches.
                                        GameManager.gameManager.squaresArray[j].item.color = 2000 + (int)GameManager.gameManager.squaresArray[j].item.currentType;
                                        GameManager.gameManager.squaresArray[j].item.sprRenderer.sprite = GameManager.gameManager.rocket_horizontal;
                                        // isZhuDong stops BombEvent from treating the rocket as
                                        // passive if another sweep reaches it first.
                                        GameManager.gameManager.squaresArray[j].item.isZhuDong = true;
                                        hang.Add(GameManager.gameManager.squaresArray[j].item);
                                    }
                                    else//竖向的火箭
                                    {
                                        GameManager.gameManager.squaresArray[j].item.currentType = ItemsTypes.火箭_竖;
                                        GameManager.gameManager.squaresArray[j].item.color = 2000 + (int)GameManager.gameManager.squaresArray[j].item.currentType;
                                        GameManager.gameManager.squaresArray[j].item.sprRenderer.sprite = GameManager.gameManager.rocket_vertical;
                                        GameManager.gameManager.squaresArray[j].item.isZhuDong = true;
                                        shu.Add(GameManager.gameManager.squaresArray[j].item);
                                    }
                                }
                            }
                        }
                    }


                    // Each rocket fires through DestroyBomb. issuijiyansehuanhuojian sends it down
                    // the direct path, and its first sweep step runs before the next rocket in the
                    // list starts.
                    for (int i = 0; i < hang.Count; i++)
                    {
                        if (hang[i] != null)
                        {
                            hang[i].isZhuDong = true;
                            hang[i].issuijiyansehuanhuojian = true;
                            BGM_Control.bGM_Control.Huojian();
                            hang[i].DestroyBomb(BombSynthesisType.单发火箭横, hang[i].square.col, hang[i].square.row);
                        }
                        
                    }
                    for (int i = 0; i < shu.Count; i++)
                    {
                        if (shu[i] != null)
                        {
                            shu[i].isZhuDong = true;
                            shu[i].issuijiyansehuanhuojian = true;
                            BGM_Control.bGM_Control.Huojian();
                            shu[i].DestroyBomb(BombSynthesisType.单发火箭竖, shu[i].square.col, shu[i].square.row);
                        }
                        
                    }
                }
            }
            else if (bombType == BombSynthesisType.随机颜色换炸弹)
            {
                Debug.Log("111222");
                // Walks the board from the last square back, turning every plain piece of colour
                // index into a temporary bomb and listing its square in zhadanLinShi.
                for (int j = GameManager.gameManager.squaresArray.Length - 1; j >= 0; j--)//遍历每一个小方块
                {
                    if (GameManager.gameManager.squaresArray[j].item != null)
                    {
                        if (GameManager.gameManager.squaresArray[j].item.currentType == ItemsTypes.颜色)
                        {
                            if (GameManager.gameManager.squaresArray[j].item.color == index)
                            {
                                if (PlayManager.playManager.GuoGuanMuBiao == Target.消除特定颜色)
                                {
                                    for (int i = 0; i < PlayManager.playManager.collectItems.Length; i++)
                                    {
                                        if (index == 0 && PlayManager.playManager.collectItems[i] == CollectItems.Item1)
                                        {
                                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                            {
                                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                                            }
                                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                        }
                                        else if (index == 1 && PlayManager.playManager.collectItems[i] == CollectItems.Item2)
                                        {
                                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                            {
                                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                                            }
                                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                        }
                                        else if (index == 2 && PlayManager.playManager.collectItems[i] == CollectItems.Item3)
                                        {
                                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                            {
                                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                                            }
                                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                        }
                                        else if (index == 3 && PlayManager.playManager.collectItems[i] == CollectItems.Item4)
                                        {
                                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                            {
                                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                                            }
                                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                        }
                                        else if (index == 4 && PlayManager.playManager.collectItems[i] == CollectItems.Item5)
                                        {
                                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                            {
                                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                                            }
                                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                        }
                                        else if (index == 5 && PlayManager.playManager.collectItems[i] == CollectItems.Item6)
                                        {
                                            if (PlayManager.playManager.ingrCountTarget[i] > 0)
                                            {
                                                PlayManager.playManager.ingrCountTarget[i] -= 1;
                                            }
                                            UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                                        }
                                    }
                                }
                                GameManager.gameManager.squaresArray[j].item.currentType = ItemsTypes.炸弹;
                                GameManager.gameManager.squaresArray[j].item.color = 2000 + (int)GameManager.gameManager.squaresArray[j].item.currentType;
                                GameManager.gameManager.squaresArray[j].item.sprRenderer.sprite = GameManager.gameManager.BOMB_Spirte;
                                // BombEvent never fires a bomb with isZhaDanLinShi, and isZhuDong
                                // keeps it out of BeiDongList, so these bombs wait for
                                // PlayManager.ZhaDanBoom.
                                GameManager.gameManager.squaresArray[j].item.isZhaDanLinShi = true;
                                GameManager.gameManager.squaresArray[j].item.isZhuDong = true;

                                PlayManager.playManager.zhadanLinShi.Add(GameManager.gameManager.squaresArray[j]);
                            }
                            
                        }
                    }
                }

                BGM_Control.bGM_Control.ZhaDan();
                Debug.Log("2121++" + PlayManager.playManager.zhadanLinShi.Count);
                // Called once, after all conversions, with zhadanLinShi holding every converted
                // square.
                PlayManager.playManager.ZhaDanBoom();

                Debug.Log(".3333");

            }
            else if (bombType == BombSynthesisType.全场消除)
            {
                // Hits every occupied square through BombEvent. Each piece is marked isZhuDong
                // first, so specials reached here are not added to BeiDongList.
                for (int j = 0; j < GameManager.gameManager.squaresArray.Length; j++)//遍历每一个小方块
                {
                    if (GameManager.gameManager.squaresArray[j].item != null)
                    {
                        GameManager.gameManager.squaresArray[j].item.isZhuDong = true;
                        GameManager.gameManager.squaresArray[j].item.BombEvent(GameManager.gameManager.squaresArray[j].item.square.col, GameManager.gameManager.squaresArray[j].item.square.row);
                    }
                }
            }
        }

        // Scoring and list cleanup. Flags are checked before type, so a passive rocket leaves
        // BeiDongList and scores 100, rather than leaving rocket_horizontal with 500.
        if (isLinShiHuoJian)
        {
            Debug.Log(this.square.gameObject.name);
            PlayManager.playManager.HuoJianLinShi.Remove(this.square);
            // Temporary rockets leave HuoJianLinShi and earn 500.
            PlayManager.playManager.DefenAdd(500);
        }
        else if (isBeiDong)
        {
            PlayManager.playManager.BeiDongList.Remove(this.square);
            PlayManager.playManager.DefenAdd(100);
        }
        else if (currentType == ItemsTypes.炸弹 && isZhaDanLinShi)
        {
            // Checked before the plain bomb case, so a temporary bomb leaves zhadanLinShi instead
            // of NeighbourBomb.BOMB.
            PlayManager.playManager.zhadanLinShi.Remove(square);
            PlayManager.playManager.DefenAdd(800);
        }
        else if (currentType == ItemsTypes.火箭_横)
        {
            PlayManager.playManager.NeighbourBomb.rocket_horizontal.Remove(this.square);            
            PlayManager.playManager.DefenAdd(500);
        }
        else if (currentType == ItemsTypes.火箭_竖)
        {           
            PlayManager.playManager.NeighbourBomb.rocket_vertical.Remove(this.square);            
            PlayManager.playManager.DefenAdd(500);
        }
        else if (currentType == ItemsTypes.炸弹)
        {
            PlayManager.playManager.NeighbourBomb.BOMB.Remove(this.square);            
            PlayManager.playManager.DefenAdd(800);
        }
        else if (currentType == ItemsTypes.消除球)
        {
            PlayManager.playManager.NeighbourBomb.ALLBOMB.Remove(this.square);
            // A 消除球 earns the most, 1000.
            PlayManager.playManager.DefenAdd(1000);
        }

        Destroy(this.gameObject);
    }
    /// <summary>
    /// Spawns four pooled rocket effects on one cell, flagged isYou, isZuo, isShang and isXia, with
    /// zuoyou or shangxia enabled. Only the last is kept in g.
    /// </summary>
    public void ShiZiHuoJian(int ClickCol, int ClickRow)
    {
        g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
        g.GetComponent<HuoJianTeXiao>().isYou = true;
        g.GetComponent<HuoJianTeXiao>().zuoyou.SetActive(true);
        g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
        g.GetComponent<HuoJianTeXiao>().isZuo = true;
        g.GetComponent<HuoJianTeXiao>().zuoyou.SetActive(true);
        g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
        g.GetComponent<HuoJianTeXiao>().isShang = true;
        g.GetComponent<HuoJianTeXiao>().shangxia.SetActive(true);
        g = GameObjectPool.instance.GetPool(GameManager.gameManager.huoJianBoomTeXiaoPrefab, PlayManager.playManager.GetSquare(ClickCol, ClickRow).transform.position);
        g.GetComponent<HuoJianTeXiao>().isXia = true;
        g.GetComponent<HuoJianTeXiao>().shangxia.SetActive(true);
    }
    /// <summary>
    /// Returns the effect held in g to GameObjectPool. Effects this piece spawned earlier are not
    /// reachable from here.
    /// </summary>
    public void HuiShou()
    {
        if (g != null)
        {
            GameObjectPool.instance.IntoPool(g);
        }
    }
    /// <summary>
    /// Applies one hit to the cell at (col, row). Missing cells, cells for which IsNone is true,
    /// empty cells, and pieces that are falling or already destroying are ignored. Plain pieces,
    /// balloons and bottom-row collectibles are removed. Rockets, bombs and 消除球 are set off with
    /// their own effect and marked passive unless isZhuDong is set.
    /// </summary>
    public void BombEvent(int col, int row)
    {
        // The square is looked up again for every check, so each branch acts on whatever piece
        // sits there at that moment.
        if (PlayManager.playManager.GetSquare(col, row,false) != null )
        {
            if(!PlayManager.playManager.GetSquare(col, row,false).IsNone())
            {
                if (PlayManager.playManager.GetSquare(col, row,false).item != null)
                {
                    if (!PlayManager.playManager.GetSquare(col, row,false).item.falling && !PlayManager.playManager.GetSquare(col, row,false).item.destroying)
                    {
                        if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.颜色)
                        {
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyItem();

                            // This adds to the 100 from DestroyItem, so outside the refresh state
                            // a plain piece cleared here earns 200.
                            PlayManager.playManager.DefenAdd(100);
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.qiaokeli && row == GameManager.gameManager.maxRows - 1)
                        {
                            // Collectibles above the bottom row ignore hits and clear only once
                            // they reach the last row.
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyQiaokeli();
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.zhuanshi && row == GameManager.gameManager.maxRows - 1)
                        {
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyZhuanshi();
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.qiqiu)
                        {
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyBalloon();
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.火箭_横 && !PlayManager.playManager.GetSquare(col, row,false).item.isLinShiHuoJian)
                        {
                            // Rockets with isLinShiHuoJian match none of these branches and are
                            // not set off here.
                            if (!PlayManager.playManager.GetSquare(col, row,false).item.isZhuDong && !PlayManager.playManager.GetSquare(col, row,false).item.isLinShiHuoJian)
                            {

                                // The square is listed in BeiDongList once. isBeiDong then sends
                                // the rocket down the direct-fire path and makes it score 100.
                                if (!PlayManager.playManager.BeiDongList.Contains(PlayManager.playManager.GetSquare(col, row,false)))
                                {
                                    PlayManager.playManager.BeiDongList.Add(PlayManager.playManager.GetSquare(col, row,false));
                                }
                                PlayManager.playManager.GetSquare(col, row,false).item.isBeiDong = true;
                            }
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyBomb(BombSynthesisType.单发火箭横, col, row);
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.火箭_竖 && !PlayManager.playManager.GetSquare(col, row,false).item.isLinShiHuoJian)
                        {
                            if (!PlayManager.playManager.GetSquare(col, row,false).item.isZhuDong && !PlayManager.playManager.GetSquare(col, row,false).item.isLinShiHuoJian)
                            {

                                if (!PlayManager.playManager.BeiDongList.Contains(PlayManager.playManager.GetSquare(col, row,false)))
                                {
                                    PlayManager.playManager.BeiDongList.Add(PlayManager.playManager.GetSquare(col, row,false));
                                }
                                PlayManager.playManager.GetSquare(col, row,false).item.isBeiDong = true;
                            }
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyBomb(BombSynthesisType.单发火箭竖, col, row);
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.炸弹)
                        {
                            // A bomb reached by another effect is marked passive unless isZhuDong
                            // is set.
                            if (!PlayManager.playManager.GetSquare(col, row,false).item.isZhuDong)
                            {
                                if (!PlayManager.playManager.BeiDongList.Contains(PlayManager.playManager.GetSquare(col, row,false)))
                                {
                                    PlayManager.playManager.BeiDongList.Add(PlayManager.playManager.GetSquare(col, row,false));
                                }
                                PlayManager.playManager.GetSquare(col, row,false).item.isBeiDong = true;
                            }
                            // Temporary bombs are left for PlayManager.ZhaDanBoom; any other bomb
                            // explodes as 3×3 at its own cell.
                            if (!PlayManager.playManager.GetSquare(col, row,false).item.isZhaDanLinShi)
                            {
                                PlayManager.playManager.GetSquare(col, row,false).item.DestroyBomb(BombSynthesisType.三乘三炸弹, col, row);
                            }
                        }
                        else if (PlayManager.playManager.GetSquare(col, row,false).item.currentType == ItemsTypes.消除球)
                        {
                            if (!PlayManager.playManager.GetSquare(col, row,false).item.isZhuDong)
                            {
                                if (!PlayManager.playManager.BeiDongList.Contains(PlayManager.playManager.GetSquare(col, row,false)))
                                {
                                    PlayManager.playManager.BeiDongList.Add(PlayManager.playManager.GetSquare(col, row,false));
                                }
                                PlayManager.playManager.GetSquare(col, row,false).item.isBeiDong = true;
                            }
                            // A passive 消除球 clears its own colour through the 随机颜色消除 branch.
                            PlayManager.playManager.GetSquare(col, row,false).item.DestroyBomb(BombSynthesisType.随机颜色消除, col, row);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Removes a balloon. Raising destroy_BalloonCount lowers the on-board balloon count that Start
    /// compares with its caps, which lets new balloons spawn.
    /// </summary>
    public void DestroyBalloon()//气球类型
    {
        if (!destroying)
        {
            destroying = true;
            
            PlayManager.playManager.destroy_BalloonCount += 1;
            UIManager.uIManager.page_Head.QiQiuShuaXin();

            this.square.item = null;
            Destroy(this.gameObject);
        }
    }
    //材料
    public void DestroyZhuanshi()
    {
        // Removes a zhuanshi and counts it in destroy_ZhuanShiCount. Under the 收集材料 goal, each
        // ingrTarget slot that matches the piece's current type drops by one, never below zero,
        // and the header refreshes.
        if (!destroying)
        {
            destroying = true;
            PlayManager.playManager.destroy_ZhuanShiCount += 1;
            if (PlayManager.playManager.GuoGuanMuBiao == Target.收集材料)
            {
                for (int i = 0; i < PlayManager.playManager.ingrTarget.Length; i++)
                {
                    if (currentType == ItemsTypes.qiaokeli && PlayManager.playManager.ingrTarget[i] == Ingredients.qiaokeli)
                    {
                        if (PlayManager.playManager.ingrCountTarget[i] > 0)
                        {
                            PlayManager.playManager.ingrCountTarget[i] -= 1;
                        }
                        UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                    }
                    else if (currentType == ItemsTypes.zhuanshi && PlayManager.playManager.ingrTarget[i] == Ingredients.zhuanshi)
                    {
                        if (PlayManager.playManager.ingrCountTarget[i] > 0)
                        {
                            PlayManager.playManager.ingrCountTarget[i] -= 1;
                        }
                        UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                    }
                }
            }
            this.square.item = null;
            Destroy(this.gameObject);
        }
    }
    //巧克力
    public void DestroyQiaokeli()
    {
        // Removes a qiaokeli and counts it in destroy_QiaoKeLiCount. The goal update is the same
        // as in DestroyZhuanshi and is keyed on currentType, not on which method was called.
        if (!destroying)
        {
            destroying = true;
            PlayManager.playManager.destroy_QiaoKeLiCount += 1;
            if (PlayManager.playManager.GuoGuanMuBiao == Target.收集材料)
            {
                for (int i = 0; i < PlayManager.playManager.ingrTarget.Length; i++)
                {
                    if (currentType == ItemsTypes.qiaokeli && PlayManager.playManager.ingrTarget[i] == Ingredients.qiaokeli)
                    {
                        if (PlayManager.playManager.ingrCountTarget[i] > 0)
                        {
                            PlayManager.playManager.ingrCountTarget[i] -= 1;
                        }
                        UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                    }
                    else if (currentType == ItemsTypes.zhuanshi && PlayManager.playManager.ingrTarget[i] == Ingredients.zhuanshi)
                    {
                        if (PlayManager.playManager.ingrCountTarget[i] > 0)
                        {
                            PlayManager.playManager.ingrCountTarget[i] -= 1;
                        }
                        UIManager.uIManager.page_Head.ZhidingYanseShuaXin();
                    }
                }
            }
            this.square.item = null;
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Peels one bubble layer: counts it, refreshes the header, destroys the top block (the last
    /// entry in square.block) after 0.05 s and drops it from the list. When no blocks remain, the
    /// square becomes 方块, so a square with two layers needs two hits.
    /// </summary>
    public void DestroyBubble()     //泡泡
    {
        if(square.IsHavebubble())
        {
            PlayManager.playManager.destroy_BubbleCount += 1;
            UIManager.uIManager.page_Head.PaoPaoShuShuaXin();
            Debug.Log("删除+1"+ PlayManager.playManager.destroy_BubbleCount);
            Destroy(square.block[square.block.Count - 1], 0.05f);
            // The block leaves the list at once even though its object lives 0.05 s longer, so the
            // next hit finds the next layer.
            square.block.Remove(square.block[square.block.Count - 1]);
            if (square.block.Count == 0)
            {
                square.Squaretype = SquareTypes.方块;
            }
        }
    }

    /// <summary>
    /// For a square where IsHavebing is true, this switches the type to WIREBLOCK1 and gives the
    /// top block the bingkuai1 sprite. The block stays, and destroy_BingCount is not raised here.
    /// </summary>
    public void Destroybing()   //冰
    {
        if(square.IsHavebing())
        {
            Debug.Log("IsHavebing");
            square.Squaretype = SquareTypes.WIREBLOCK1;
            square.block[square.block.Count - 1].GetComponent<SpriteRenderer>().sprite = GameManager.gameManager.bingkuai1;
        }
    }

    /// <summary>
    /// For a square where IsHavebing1 is true, this counts the layer in destroy_BingCount, destroys
    /// the top block after 0.05 s, removes it from the list and sets the square to 方块.
    /// </summary>
    public void Destroybing1()  //冰
    {
        if (square.IsHavebing1())
        {
            Debug.Log("IsHavebing1");
            PlayManager.playManager.destroy_BingCount += 1;
            Destroy(square.block[square.block.Count - 1], 0.05f);
            square.block.Remove(square.block[square.block.Count - 1]);
            square.Squaretype = SquareTypes.方块;
        }
    }

    /// <summary>
    /// Turns the clicked piece of a merge into a special. Rockets and bombs get colour 2000 plus
    /// the enum value. A 消除球 first uses its plain colour to pick its ALLBOMB_Spirte sprite, then
    /// stores 2000 plus that colour, which TeXiao_SameBomb subtracts again (colour 3 becomes 2003).
    /// Any other type changes only currentType and the sorting order.
    /// </summary>
    public void GenSpecial(ItemsTypes itemsTypes)
    {
        currentType = itemsTypes;
        switch (itemsTypes)
        {
            case ItemsTypes.火箭_横:
                color = 2000 + (int)currentType;
                sprRenderer.sprite = GameManager.gameManager.rocket_horizontal; break;
            case ItemsTypes.火箭_竖:
                color = 2000 + (int)currentType;
                sprRenderer.sprite = GameManager.gameManager.rocket_vertical; break;
            case ItemsTypes.炸弹:
                color = 2000 + (int)currentType;
                sprRenderer.sprite = GameManager.gameManager.BOMB_Spirte; break;
            case ItemsTypes.消除球:
                // The sprite lookup must come before the colour is overwritten, because it needs
                // the plain colour index.
                sprRenderer.sprite = GameManager.gameManager.ALLBOMB_Spirte[color];
                color = 2000 + color; break;
            default: break;
        }
        // Returns to the resting order after the 1500-based merge order.
        sprRenderer.sortingOrder = 100 - square.row;
    }

    /// <summary>
    /// Moves the piece as far down the column as possible. A hole (无) directly below is jumped
    /// over only if the square two down is free. Returns true if it moved.
    /// </summary>
    public bool GetNearEmptySquares()
    {
        // Stays false unless the piece moves. A piece already in the bottom row cannot fall, so it
        // goes to XiaoChuCaiLiao instead.
        bool hasMoved = false;
        if (square.row < GameManager.gameManager.maxRows - 1)
        {
            // Walks down from the current row: one step into each free square, or two steps over a
            // 无 square when the one beyond it is free. For example, from row 2, with row 3 free,
            // row 4 of type 无 and row 5 free, targetRow becomes 3 and then 5.
            int targetRow = square.row;
            while (true)
            {
                Square square = PlayManager.playManager.GetSquare(this.square.col, targetRow + 1,false);
                if (square != null)
                {
                    if (square.Squaretype == SquareTypes.无)
                    {
                        square = PlayManager.playManager.GetSquare(this.square.col, targetRow + 2,false);
                        // A missing square beyond the 无 cell, a blocked one or an occupied one
                        // ends the walk at the last free row.
                        if (square != null && square.CanGoInto() && square.item == null && !falling)
                        {
                            targetRow += 2;
                            Debug.Log("__________aaa");
                        }
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        if (square != null && square.CanGoInto() && square.item == null && !falling)
                        {
                            targetRow++;
                        }
                        else
                        {
                            break;
                        }
                    }
                }
                else
                {
                    break;
                }
            }
            {
                Square square2 = PlayManager.playManager.GetSquare(this.square.col, targetRow,true);

                // If no free cell was found, targetRow is still the current row. That square holds
                // this piece, so the item check fails and nothing moves.
                if (square2.CanGoInto() && square2.item == null && !falling)
                {
                    square2 = PlayManager.playManager.GetSquare(this.square.col, targetRow,true);
                    if (square2.CanGoInto() && square2.item == null)//如果要往下走的方块可以走入且没有物块
                    {
                        // Ownership moves before the animation: the old square is emptied and the
                        // target claims the piece, so other pieces see the target as taken during
                        // the fall.
                        this.square.item = null;
                        square2.item = this;
                        this.square = square2;
                        // Pieces higher on the board draw over those below them: row 2 gets 98 and
                        // row 5 gets 95.
                        this.sprRenderer.sortingOrder = 100 - this.square.row;
                        this.StartFalling();
                        hasMoved = true;
                    }
                }
            }
        }
        else
        {
            // In the bottom row a collectible gets the chance to clear itself.
            XiaoChuCaiLiao();
        }
        return hasMoved;
    }

    
    /// <summary>
    /// Clears a qiaokeli or zhuanshi on its own cell through BombEvent, which removes them only in
    /// the bottom row and only when the piece is neither falling nor destroying. Other types are
    /// left alone.
    /// </summary>
    public void XiaoChuCaiLiao()
    {
        if (currentType == ItemsTypes.qiaokeli)
        {
            BombEvent(square.col, square.row);
        }
        else if (currentType == ItemsTypes.zhuanshi)
        {
            BombEvent(square.col, square.row);
        }
    }
    //判断是否在下落
    public void StartFalling()
    {
        // A call made while a fall is running does nothing; the running coroutine keeps the target
        // square it was started with.
        if (!this.falling)
        {
            base.StartCoroutine(this.FallingCor(this.square, true));
        }
    }

        /// <summary>
        /// Moves the piece to _square, offset 0.2 along Vector3.back. Speed starts at 4, but the
        /// first step already raises it and clamps it to 6; it then grows by 0.5 per physics step
        /// up to 10. Distance covered is current speed × total elapsed time, which Lerp caps at the
        /// target.
        /// </summary>
        private IEnumerator FallingCor(Square _square, bool animate)
    {
        this.falling = true;
        float startTime = Time.time;
        Vector3 startPos = transform.position;
        float speed = 4f;
        float distance = Vector3.Distance(startPos, _square.transform.position);//下落的距离
        float fracJourney = 0f;
        // Moves of 0.1 units or less skip the loop and snap straight to the end position.
        if (distance > 0.1f)
        {
            while (fracJourney < 1)
            {
                speed += 0.5f;
                speed = Mathf.Clamp(speed, 6f, 10f);
                float dist = (Time.time - startTime) * speed;
                fracJourney = dist / distance;

                this.transform.position = Vector3.Lerp(startPos, _square.transform.position + Vector3.back*0.2f, fracJourney);
                yield return new WaitForFixedUpdate();

            }
        }

        this.transform.position = _square.transform.position + Vector3.back * 0.2f;
        // DiaoLuo plays only for drops longer than 0.5 units, and only when animate is true.
        if (distance > 0.5f & animate)//当这个方块距离地面的距离大于0.5的时候
        {
            this.anim.SetTrigger("DiaoLuo");//运行这个动画
        }
        // Clearing falling lets BombEvent hit the piece again and lets GetNearEmptySquares move it
        // again.
        this.falling = false;
        this.justCreatedItem = false;
        this.transform.position = _square.transform.position + Vector3.back * 0.2f;



    }


    //改变颜色的等级
    public void SetColorLevel(int ColorLevel)
    {      
            // Shows sprite level ColorLevel of this piece's colour. color must be a plain colour
            // index here, since it indexes items directly.
            sprRenderer.sprite = GameManager.gameManager.items[color].ItemLevel[ColorLevel];//生成的球球颜色      
    }
}
