/*
 * Resource costing one energy point that hunts for food: each use draws a random number and, on
 * success, adds one Food and announces the catch.
 */
using System;
using UnityEngine;

namespace Assets.Scripts
{
    class Spear : Resource
    {
        private System.Random randomNumberGenerator = new System.Random();
        public Spear()
        {
            this.Name = "Spear";
            this.EnergyRequired = 1;
        }
        public override void UseItem()
        {
            // Next(1, 100) yields 1 to 99, so draws 25 to 99 succeed, which is 75 of the 99
            // possible values.
            int chance = randomNumberGenerator.Next(1, 100);

            if(chance >= 25) { 
                // Raises both the Food count and ScoreManager.FoodCount by one.
                ResourceManager.Instance.PickUpResource("Food");

                AnnouncementManager.Instance.MakeAnnouncement("You caught a boar!");
            }
        }
    }
}
