/*
 * Switches the game into its playing state when this animation-end method runs.
 */
using UnityEngine;

public class GameFieldAnim : MonoBehaviour
{
    /// <summary>
    /// 动画播放完毕事件方法
    /// </summary>
    void EndAnimGamField()
    {
        GameManager.gameManager.gameState = GameManager.GameState.gameing;
    }

}
