// Stand-in for the fighting-game engine's configuration types, written from the game's calls.
using System;
using UnityEngine;

public class GlobalInfo : ScriptableObject
{
	public CharacterInfo[] characters;
	public CharacterInfo player1Character, player2Character;
	public GameGUI gameGUI = new GameGUI();
	public AIOptions aiOptions = new AIOptions();
	public int currentRound;
	public bool music = true, soundfx = true;
}

[Serializable]
public class GameGUI
{
	public float screenFadeDuration, gameFadeDuration;
}

[Serializable]
public class AIOptions
{
	public AIDifficultyLevel selectedDifficultyLevel;
}

public class CharacterInfo : ScriptableObject
{
	public string characterName;
	public int lifePoints = 1000;
	public float currentLifePoints;
	public int maxGaugePoints = 100;
	public float currentGaugePoints;
}

public enum GameMode { VersusMode, StoryMode, KnockoutMode, MapMode }

public enum AIDifficultyLevel { VeryEasy, Easy, Normal, Hard, VeryHard, Impossible }

namespace CharacterInfoEditor { }
