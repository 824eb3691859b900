/*
 * Holds settings flags, one flag per medal and play counters as public fields on a Unity
 * component; Start and Update are empty, so other code reads and writes these fields directly.
 */
using UnityEngine;
using System;



#region settings data classes
[System.Serializable]
public class SaveData : MonoBehaviour //defines what can be saved
{
    public bool quality;
    public bool sound;
    public bool music;

    public bool medalNoMoreRoller;
    public bool medalDiploma;
    public bool medalBronceRoller;
    public bool medalSilverRoller;
    public bool medalGoldenRoller;
    public bool medalMasterRoller;
    public bool medalFlyngCactus;
    public bool medalJumpingCactus;
    public bool medalGoodBoy;
    public bool medalNeedHelmet;
    public bool medalPickle;
    public bool medalZombie;

    /// <summary>
    /// Has no initializer, so it stays null until other code assigns it.
    /// </summary>
    public int[][] airFigures;
    public int deads;
    public int gameplays;


    void Start ()
    {
        
        
    }

    void Update ()
    {
        

    }
}
#endregion
