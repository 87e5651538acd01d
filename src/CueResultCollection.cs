/*
 * Records what happens during one shot: what the white ball touched first, which balls it struck,
 * which balls were potted, and whether the white ball or the 8 ball fell. Callers report each
 * event through the public methods and call ResetData between shots to clear all of this state.
 */
using System.Collections.Generic;
using UnityEngine;

public class CueResultCollection
{
    /* 白球碰撞对象 */
    private TouchObjType _whiteBallFirstTouchObj;
    private Ball whiteballFirstTouchBall = null;

    /* 所有碰到白球的球*/
    private HashSet<Ball> _bandBalls = new HashSet<Ball>();


    /* 所有进袋的球*/
    private HashSet<Ball> _potBalls = new HashSet<Ball>();


    /* 白球进袋 */
    private bool _whiteBallPoted;

    /* 黑球进袋 */
    private bool _blackBallPoted;

    /// <summary>
    /// 白球接触一个碰撞体
    /// </summary>
    /// <param name="collider"></param>
    public void WhiteBallTouchObj(Collider collider)
    {
        // Only the first contact of the shot is kept, so a bumper hit after a ball hit leaves Ball
        // recorded, and the reverse holds too.
        if (collider.tag.CompareTo("bumper") == 0)
        {
            if (_whiteBallFirstTouchObj == TouchObjType.None)
            {
                _whiteBallFirstTouchObj = TouchObjType.Wall;
            }
        }
        else if (collider.tag.Contains("Ball"))
        {
            /* 先碰球，后碰边 */
            if (_whiteBallFirstTouchObj == TouchObjType.None)
            {
                _whiteBallFirstTouchObj = TouchObjType.Ball;
            }
        }
    }


    /// <summary>
    /// 球进袋
    /// </summary>
    /// <param name="ball"></param>
    public void PotBall(Ball ball)
    {
        if (ball.gameObject.CompareTag("WhiteBall"))
        {
            _whiteBallPoted = true;
        }
        else
        {
            // Other balls carry tags such as Ball8, and stripping Ball leaves the number, so Ball8
            // gives 8. A tag without a number makes int.Parse throw.
            var num = int.Parse(ball.tag.Replace("Ball", string.Empty));
            // The 8 ball only sets its own flag and is never added to the potted set.
            if (num == 8)
            {
                _blackBallPoted = true;
            }
            else
            {
                _potBalls.Add(ball);
            }
        }
    }

    /// <summary>
    /// 白球碰撞到其他球
    /// </summary>
    /// <param name="ball"></param>
    public void WallTouchBall(Ball ball)
    {
        // The HashSet ignores a ball that is reported more than once in the same shot.
        _bandBalls.Add(ball);
    }

    public void ResetData()
    {
        _whiteBallFirstTouchObj = TouchObjType.None;
        whiteballFirstTouchBall = null;
        _whiteBallPoted = false;
        _blackBallPoted = false;
        _bandBalls.Clear();
        _potBalls.Clear();
    }


    private struct CueResult
    {
        public bool fault;
        public string faultMsg;
    }


    private enum TouchObjType
    {
        None,
        Wall,
        Ball
    }
}
