/*
 * Each test starts from an empty field: the fixed roll is set before the screen loads, then the
 * opening pumpkin is removed. Tests hold keys in the shared key list and call the screen's Update
 * directly, so the screen manager runs only under Frames; every wait has an update limit, so a
 * rule that never holds fails instead of hanging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace GameJam2013.Tests
{
    /// <summary>
    /// Drives a GameplayScreen that the screen manager loaded, one update at a time at the
    /// game's frame length, with its random spawns replaced by a fixed roll.
    /// </summary>
    public class GameplayTests : GameTest
    {
        /// <summary>
        /// Answers every roll with the same number, capped to the range asked for.
        /// </summary>
        class FixedRandom : Random
        {
            readonly int value;

            public FixedRandom(int value)
            {
                this.value = value;
            }

            public override int Next(int maxValue)
            {
                // Capping at maxValue minus one keeps the roll in range: with int.MaxValue,
                // Next(10) gives 9; with 0 it gives 0.
                return Math.Min(value, maxValue - 1);
            }
        }

        readonly GameplayScreen gameplay = new GameplayScreen();
        readonly Player player;
        readonly List<Plant> plants;
        readonly List<MonsterPlant> monsters;
        readonly bool[][] plantsHere;

        public GameplayTests()
        {
            // The highest roll never spawns, and the opening pumpkin lands in cell (5, 5).
            SetField(gameplay, "random", new FixedRandom(int.MaxValue));
            // The manager finished loading in the first frame, so AddScreen loads the screen's
            // content at once, after the fixed roll is in place.
            Screens.AddScreen(gameplay, null);
            // Reflection hands back the screen's own list and array objects, so the tests read and
            // change live state.
            player = Field<Player>(gameplay, "player");
            plants = Field<List<Plant>>(gameplay, "plants");
            monsters = Field<List<MonsterPlant>>(gameplay, "monsterPlants");
            plantsHere = Field<bool[][]>(gameplay, "plantsHere");
            plants.Clear();
            // Clearing the cell along with the list keeps the occupancy grid in step with the
            // plants.
            plantsHere[5][5] = false;
        }

        /// <summary>
        /// Updates until the condition holds, failing after the limit.
        /// </summary>
        void UpdateUntil(Func<bool> condition, int limit)
        {
            for (int i = 0; !condition(); i++)
            {
                // The condition is checked before each update, so at most limit updates run: with
                // limit 2, a condition still false after two updates fails here.
                Assert.True(i < limit, "condition not reached in " + limit + " updates");
                gameplay.Update(new GameTime(TimeSpan.Zero, Game.TargetElapsedTime), false, false);
            }
        }

        void Updates(int count)
        {
            int done = 0;
            // Runs exactly count updates: with count 2, done is 0 and 1 at the checks that lead to
            // an update, and 2 stops the loop, so the limit is never reached.
            UpdateUntil(() => done++ == count, count + 1);
        }

        /// <summary>
        /// The ghost starts at (450, 600), touching the plant in cell (3, 4).
        /// </summary>
        Plant PlantBesideGhost(int type)
        {
            gameplay.AddPlant(type, 3, 4);
            return plants.Last();
        }

        [Fact]
        public void WateringAndTrimmingGrowAPlant()
        {
            Plant plant = PlantBesideGhost(0);

            Hold(Keys.Z, Keys.X);
            UpdateUntil(() => plant.Grown, 2500);
        }

        [Fact]
        public void TrimmingLowersOvergrowth()
        {
            Plant plant = PlantBesideGhost(0);

            Hold(Keys.X);
            // Expects holding trim to make CanTrim false within two updates and leave the
            // overgrowth level at -50.
            UpdateUntil(() => !plant.CanTrim, 2);
            Assert.Equal(-50, Field<int>(plant, "overgrowthLevel"));
        }

        [Fact]
        public void TouchingAGrownFruitPlantPicksItFor200Points()
        {
            Plant plant = PlantBesideGhost(0);
            Hold(Keys.Z, Keys.X);
            UpdateUntil(() => plant.Grown, 2500);
            Hold();

            UpdateUntil(() => !plants.Contains(plant), 100);
            Assert.Equal(200, player.Score);
            Assert.False(plantsHere[3][4]);
        }

        [Fact]
        public void AGrownPumpkinIsCarriedAndThrownAndItsBlastScoresMonsters()
        {
            Plant pumpkin = PlantBesideGhost(1);
            Hold(Keys.Z, Keys.X);
            UpdateUntil(() => player.hasPumpkin, 4500);
            Hold();
            Assert.DoesNotContain(pumpkin, plants);
            Assert.False(plantsHere[3][4]);

            Hold(Keys.Space);
            List<PumpkinGrenade> grenades = Field<List<PumpkinGrenade>>(gameplay, "grenades");
            UpdateUntil(() => grenades.Count == 1, 60);
            Hold();
            Assert.False(player.hasPumpkin);

            // The grenade slides about 130 pixels right and bursts around (580, 570).
            monsters.Add(new MonsterPlant(0, new Vector2(560, 560)));
            monsters.Add(new MonsterPlant(2, new Vector2(607, 570)));
            monsters.Add(new MonsterPlant(0, new Vector2(150, 250)));
            // The two monsters near the burst are expected to go and the one at (150, 250) to
            // stay, bringing the score to 800.
            UpdateUntil(() => grenades.Count == 0, 40);
            Assert.Equal(800, player.Score);
            Assert.Single(monsters);
        }

        [Fact]
        public void AnOvergrownPlantBecomesAMonster()
        {
            gameplay.AddPlant(2, 0, 0);

            UpdateUntil(() => plants.Count == 0, 4500);
            Assert.Equal(2, Assert.Single(monsters).GetPlantType());
            Assert.False(plantsHere[0][0]);
        }

        [Fact]
        public void AnOvergrownPumpkinBurstsAndCorruptsItsNeighbours()
        {
            gameplay.AddPlant(1, 2, 2);
            // The pumpkin gets 2000 updates before the neighbours arrive; as AddPlant appends,
            // plants[1] and plants[2] are the plants at (3, 2) and (4, 2).
            Updates(2000);
            gameplay.AddPlant(0, 3, 2);
            gameplay.AddPlant(0, 4, 2);
            Plant neighbour = plants[1];
            Plant twoCellsAway = plants[2];

            UpdateUntil(() => plants.Count == 2, 2500);
            Assert.False(plantsHere[2][2]);
            Assert.Equal(-100, Field<int>(neighbour, "growthLevel"));
            Assert.Equal(0, Field<int>(twoCellsAway, "growthLevel"));
            // Only the adjacent plant is expected to be hit: its growth drops to -100 and its
            // overgrowth ends 50 above the plant two cells away.
            Assert.Equal(50, Field<int>(neighbour, "overgrowthLevel") - Field<int>(twoCellsAway, "overgrowthLevel"));
        }

        [Fact]
        public void AMonstersTouchCostsTwoHealth()
        {
            monsters.Add(new MonsterPlant(1, player.position));

            UpdateUntil(() => player.health < 30, 1);
            Assert.Equal(28, player.health);
        }

        [Fact]
        public void AGhostOutOfHealthDiesAndGameOverFollows()
        {
            monsters.Add(new MonsterPlant(1, player.position));

            UpdateUntil(() => player.dead, 1000);
            Assert.True(player.health <= 0);
            UpdateUntil(() => Screens.GetScreens().Any(screen => screen is DeathScreen), 600);
            // One real frame runs the screen manager, which removes screens marked IsExiting after
            // its updates.
            Frames(1);
            Assert.IsType<DeathScreen>(Top);
            Assert.DoesNotContain(gameplay, Screens.GetScreens());
        }

        [Fact]
        public void AboveOneThousandPointsVampPlantsSpawn()
        {
            player.Score = 1100;
            gameplay.AddPlantChance();
            SetField(gameplay, "random", new FixedRandom(0));

            // The first call, with the highest roll, adds nothing, as the single plant found here
            // shows; the zero roll then spawns type 2.
            gameplay.AddPlantChance();
            Assert.Equal(2, Assert.Single(plants).GetPlantType());
        }
    }
}
