/*
 * Plain data records for a recorded match. DotaRecordItem carries the frame, attacker, action
 * index, targets and random index shared by every entry, and each subclass adds fields for its own
 * kind of entry. MatchConfirm stands apart and pairs an attacker with targets.
 */
using UnityEngine;

public class DotaRecordItem
{
    public int frame;
    public short atkerID;
    public byte actionIndex;
    public short[] targets;
    public byte randomIndex;
}

/// <summary>
/// Adds no fields; it only groups the QTE entry types below.
/// </summary>
public class QteRecordItem : DotaRecordItem
{

}

public class MatchAction : DotaRecordItem
{

}

public class MatchEffects : DotaRecordItem
{
    public int magnify;
}

public class MatchQteAction : QteRecordItem
{
    public int qteId;
}

public class MatchQteBtnAppear : QteRecordItem
{
    public int qteButtonPosX;
    public int qteButtonPosY;
}

public class MatchQteBtnClickAction : QteRecordItem
{
    public bool isSuccess;
}

public class MatchQteClickFinish : QteRecordItem
{
    public bool isQteActionFinish;
}

public class MatchQteEffects : QteRecordItem
{
    public int delayTime;
    public int deltaHurt;
    public int deltaSuperHurt;
}

public class MatchConfirm
{
    public short atker;
    public short[] targets;
}
