/*
 * Holds the player's progress and upgrade tuning in a ScriptableObject asset, rebuilding derived
 * values from levels saved through ES2. initialize must run before the derived fields are read: it
 * loads level, gem, money, highScore and three upgrade levels, and falls back to level 1 and base
 * values when nothing is saved. Each upgrade's cost grows by its multiplier per level, and its
 * value compounds by a percentage per level. levelUp and upgradeStat only bump and save a level,
 * so xp, costs and values reflect the new level the next time initialize runs.
 */
using ES2Types;
using ES3Types;
using System;
using UnityEngine;

[CreateAssetMenu(fileName = "gameStats", menuName = "Variables/gameConfig", order = 1)]
public class gameStats : ScriptableObject {
	[Header("Progress"), Space(5), Space(5)]
	public int level;
	public double gem;
	public double money;
	public float highScore;

	public double xp;
	public double baseXp;
	[Range(1.01f, 1.15f)] public float xpIncMultiplier;

	[Space(5), Space(5), Header("Power")]
	public int powerLevel;
	public double basePowerCost;
	public double basePower;
	public double increasePowerBy;
	public double powerCost;
	public double power;

    [Range(1.01f, 1.15f)] public float powerCostMultiplier;

	[Space(5), Header("Reward"), Space(5)]
	public int rewardLevel;
	public double baseRewardCost;
	public double baseReward;
	public double increaseRewardBy;
	public double rewardCost;
	public double reward;

    [Range(1.01f, 1.15f)] public float rewardCostMultiplier;

	[Space(5), Header("Bonus"), Space(5)]
	public int staminaLevel;
	public double baseStaminaCost;
	public double baseStamina;
	public double increaseStaminaBy;
	public double staminaCost;
	public double stamina;

    [Range(1.01f, 1.15f)] public float staminaCostMultiplier;

	public void initialize () {
        //Load saved progress
        if (ES2.Exists("level")) {
			level = ES2.Load<int>("level");
			// Example: baseXp 100, multiplier 1.1, level 2 gives 100 × 1.1 = 110.
			xp = baseXp * Math.Pow(xpIncMultiplier, level - 1);
		} else {
			level = 1; 
			xp = baseXp; 
		}

		gem = (ES2.Exists("gem")) ? ES2.Load<double>("gem") : 0;
		
		// A first run starts with 1000 money and no gems.
		money = (ES2.Exists("money")) ? ES2.Load<double>("money") : 1000;

		highScore = (ES2.Exists("highScore")) ? ES2.Load<float>("highScore") : 0;

		//Power
		if (ES2.Exists("power")) {
			powerLevel = ES2.Load<int>("power?tag=level");
			// Cost grows geometrically with level; level 1 gives the base cost.
			powerCost = basePowerCost * Math.Pow(powerCostMultiplier, powerLevel - 1);
			power = basePower;
			for (int i = 1; i < powerLevel; i++) {
				// Compounds a percentage per level: base 10, increase 10, level 3 gives 10 → 11 →
				// 12.1.
				power += power / 100 * increasePowerBy;
			}
		} else {
			powerLevel = 1;
			powerCost = basePowerCost;
			power = basePower;
		}

		//Reward
		if (ES2.Exists("reward")) {
			rewardLevel = ES2.Load<int>("reward?tag=level");
			// Example: base cost 50, multiplier 1.1, level 3 gives 50 × 1.21 = 60.5.
			rewardCost = baseRewardCost * Math.Pow(rewardCostMultiplier, rewardLevel - 1);
			reward = baseReward;
			for (int i = 1; i < rewardLevel; i++) {
				// Level 1 keeps the base reward; each later level adds increaseRewardBy percent of
				// the running total.
				reward += reward / 100 * increaseRewardBy;
			}
		} else {
			rewardLevel = 1;
			rewardCost = baseRewardCost;
			reward = baseReward;
		}

		//Stamina
		if (ES2.Exists("stamina")) {
			staminaLevel = ES2.Load<int>("stamina?tag=level");
			// Stamina follows the same cost and compounding rules as power and reward.
			staminaCost = baseStaminaCost * Math.Pow(staminaCostMultiplier, staminaLevel - 1);
			stamina = baseStamina;
			for (int i = 1; i < staminaLevel; i++) {
				stamina += stamina / 100 * increaseStaminaBy;
			}
		} else {
			staminaLevel = 1;
			staminaCost = baseStaminaCost;
			stamina = baseStamina;
		}
	}
	public void levelUp () {
		level++;
		ES2.Save(level, "level");
	}

	public void upgradeStat (int statIndex) {
		// Index 1 is power, 2 is reward and 3 is stamina; any other index changes nothing.
		switch (statIndex) {
			case 1:
				powerLevel++;
				ES2.Save(powerLevel, "power?tag=level");
				break;
			case 2:
				rewardLevel++;
				ES2.Save(rewardLevel, "reward?tag=level");
				break;
			case 3:
				staminaLevel++;
				ES2.Save(staminaLevel, "stamina?tag=level");
				break;
		}
	}
}
