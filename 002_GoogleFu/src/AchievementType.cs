/*
 * Names achievement kinds, from stage clears to coin totals.
 */
using System.Security.Cryptography;
using UnityEngine;

/// <summary>
/// Values follow member order, so inserting one renumbers later members.
/// </summary>
public enum AchievementType
{
    TUTORIAL_CLEAR,
    STAGE_CLEAR,

    GET_LEGENDARY_GUARDIAN,
    GET_SKILL_MASTER,
   
    ITEM_COLLECTOR,
    
    COIN_TOTAL,
    
    COUNT_BLOW_AWAY_ENEMIES,
}
