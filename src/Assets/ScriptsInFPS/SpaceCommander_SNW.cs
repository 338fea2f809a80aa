/*
 * Keeps parallel per-slot tables for up to 50 player units and 50 enemy units, indexed 1 to 50,
 * with 0 used as a "none" result, and answers ID and target queries on them. Units claim a slot
 * with Get_UnregisteredID. The player's target selection cycles through enemy slots that are both
 * on and live. Units pick an opposing air target at random, fall back to a downward scan, and then
 * fetch its Transform only while that target is live.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SpaceCommander_SNW : MonoBehaviour
{
    public int total_Player = 0;
    public int total_Enemy = 0;
    public int select_TargetID = 0;
    public int selectedAirTarget = 0;
    public bool[] unitOn_Player = new bool[51];
    public bool[] isLive_Player = new bool[51];
    public int[] type_Player = new int[51];
    public Transform[] transform_Player = new Transform[51];
    public int[] myAirTargetID_Player = new int[51];
    public int[] myLandTargetID_Player = new int[51];
    public int[] myBuildingTargetID_Player = new int[51];
    public bool[] haveOwnTarget_Player = new bool[51];

    public bool[] unitOn_Enemy = new bool[51];
    public bool[] isLive_Enemy = new bool[51];
    public int[] type_Enemy = new int[51];
    public Transform[] transform_Enemy = new Transform[51];
    public int[] myAirTargetID_Enemy = new int[51];
    public int[] myLandTargetID_Enemy = new int[51];
    public int[] myBuildingTargetID_Enemy = new int[51];
    public bool[] haveOwnTarget_Enemy = new bool[51];
    /// <summary>
    /// Scans downward from one below select_TargetID, then wraps to slot 50; a start of 0 or 1
    /// begins at 50. Example: at 3 with live enemies in slots 7 and 40, slots 2 and 1 fail and the
    /// second scan from 50 returns 40. Returns 0 if no enemy is on and live.
    /// </summary>
    public int Select_PreviousAirTarget_Player()
    {
        selectedAirTarget = select_TargetID;

        if (selectedAirTarget <= 1)
        {
            selectedAirTarget = 51;
        }
        for (int i = selectedAirTarget - 1; i >= 1; i--)
        {
            if (unitOn_Enemy[i] == true && isLive_Enemy[i] == true)
            {
                selectedAirTarget = i;
                return selectedAirTarget;
            }
        }
        for (int k = 50; k >= 1; k--)
        {
            if (unitOn_Enemy[k] == true && isLive_Enemy[k] == true)
            {
                selectedAirTarget = k;
                return selectedAirTarget;
            }
        }
        return 0;
    }

    /// <summary>
    /// Scans upward from select_TargetID + 1 to 50, then wraps from slot 1. Example: at 40 with
    /// live enemies in slots 7 and 12, it returns 7. Returns 0 when no enemy qualifies.
    /// </summary>
    public int Select_NextAirTarget_Player()
    {
        selectedAirTarget = select_TargetID;

        for (int i = selectedAirTarget + 1; i <= 50; i++)
        {
            if (unitOn_Enemy[i] == true && isLive_Enemy[i] == true)
            {
                selectedAirTarget = i;
                return selectedAirTarget;
            }
        }
        for (int k = 1; k <= 50; k++)
        {
            if (unitOn_Enemy[k] == true && isLive_Enemy[k] == true)
            {
                selectedAirTarget = k;
                return selectedAirTarget;
            }
        }
        return 0;
    }


    /// <summary>
    /// Claims the lowest free slot by marking it on and returns its ID, or returns 0 when all 50
    /// are taken. The enemy version works the same way.
    /// </summary>
    public int Get_UnregisteredID_Player()
    {
        for (int i = 1; i <= 50; i++)
        {
            if (unitOn_Player[i] == false)
            {
                unitOn_Player[i] = true;
                return i;
            }
        }
        return 0;
    }

    public int Get_UnregisteredID_Enemy()
    {
        for (int i = 1; i <= 50; i++)
        {
            if (unitOn_Enemy[i] == false)
            {
                unitOn_Enemy[i] = true;
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Makes up to nine tries, each starting at a random slot from 1 to 50 and scanning upward to
    /// 50 for a live enemy. Only isLive_Enemy is checked, not unitOn_Enemy. If every try fails, a
    /// scan from 50 down to 1 takes the highest live slot. With no live enemy, the unit's target
    /// fields stay unchanged.
    /// </summary>
    public void Find_MyAirTarget_Player(int id)
    {
        for (int j = 1; j < 10; j++)
        {

            for (int i = Random.Range(1, 51); i < unitOn_Enemy.Length; i++)
            {
                if (isLive_Enemy[i] == true)
                {
                    myAirTargetID_Player[id] = i;
                    haveOwnTarget_Player[id] = true;
                    return;
                }
            }

        }
        for (int i = 50; i >= 1; i--)
        {
            if (isLive_Enemy[i] == true)
            {
                myAirTargetID_Player[id] = i;
                haveOwnTarget_Player[id] = true;
                return;
            }
        }
    }
    public void Find_MyAirTarget_Enemy(int id)
    {
        for (int j = 1; j < 10; j++)
        {
            for (int i = Random.Range(1, 51); i < unitOn_Player.Length; i++)
            {
                if (isLive_Player[i] == true)
                {
                    myAirTargetID_Enemy[id] = i;
                    haveOwnTarget_Enemy[id] = true;
                    return;
                }
            }
        }
        for (int i = 50; i >= 1; i--)
        {
            if (isLive_Player[i] == true)
            {
                myAirTargetID_Enemy[id] = i;
                haveOwnTarget_Enemy[id] = true;
                return;
            }
        }
    }

    /// <summary>
    /// Returns the target's Transform only while its slot is live and has a Transform set;
    /// otherwise it returns null. The enemy version mirrors this for player slots.
    /// </summary>
    public Transform Get_MyAirTargetTransform_Player(int myId)
    {
        Transform targetTransform = null;
        if (isLive_Enemy[myAirTargetID_Player[myId]] == true && (transform_Enemy[myAirTargetID_Player[myId]]!=null))
        {
            targetTransform = transform_Enemy[myAirTargetID_Player[myId]];
        }
        return targetTransform;
    }

    public Transform Get_MyAirTargetTransform_Enemy(int myId)
    {
        Transform targetTransform = null;
        if ((isLive_Player[myAirTargetID_Enemy[myId]] == true)&& (transform_Player[myAirTargetID_Enemy[myId]] != null))
        {
            targetTransform = transform_Player[myAirTargetID_Enemy[myId]];
        }
        return targetTransform;
    }
}
