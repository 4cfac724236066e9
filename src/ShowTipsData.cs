/*
 * Pairs a flag for showing tips with a Vector3 entry position.
 */
using UnityEngine;
public struct ShowTipsData {

    public bool NeedTips;
    public Vector3 EnterPos;
}
