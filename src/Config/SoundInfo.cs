/*
 * Names one sound clip per game event in a flat record of strings: buildings and resources, combat
 * events per unit class, and UI results.
 */
using Common;
using UnityEngine;
namespace Config
{
    public class SoundInfo
    {
        /// <summary>
        /// Building and resource sounds, one field each; an unset field stays null.
        /// </summary>
        public string cmdCenter;
        public string scienceCenter;
        public string resDepot;
        public string tankDepot;
        public string fightCenter;
        public string tankFactory;
        public string reformFactory;
        public string goodsFactory;
        public string armyGroup;
        public string amethystBuilding;
        public string resBuildZone;
        public string iron;
        public string oil;
        public string lead;
        public string du;
        /// <summary>
        /// Combat sounds follow one pattern: crit, release skill, fire, hit and destroyed, each for
        /// tank, destroyer, artillery and rocket.
        /// </summary>
        public string critTank;
        public string critDestroyer;
        public string critArtillery;
        public string critRocket;
        public string restraint;
        public string resist;
        public string tankReleaseSkill;
        public string destroyerReleaseSkill;
        public string artilleryReleaseSkill;
        public string rocketReleaseSkill;
        public string tankFire;
        public string destroyerFire;
        public string artilleryFire;
        public string rocketFire;
        public string tankHit;
        public string destroyerHit;
        public string artilleryHit;
        public string rocketHit;
        public string tankDestroyed;
        public string destroyerDestroyed;
        public string artilleryDestroyed;
        public string rocketDestroyed;
        /// <summary>
        /// Battle result and UI sounds: versus, one to three stars, completion, level up,
        /// promotion, closing a window and opening mail.
        /// </summary>
        public string vs;
        public string star1;
        public string star2;
        public string star3;
        public string complete;
        public string roleUp;
        public string promote;
        public string closeButton;
        public string openMail;
    }
}
