/*
 * Holds a single public total score field and no behaviour.
 */
using UnityEngine;

//旧版GameController的总分
public class score_control : MonoBehaviour
{
    public int totalScore;
}
