/*
 * Saves the tournament team list to playerInfo.dat under the persistent data path with
 * BinaryFormatter, and restores it. Save serializes the list it is given, while Load replaces
 * GameConstants.tournamentPlayingTeams.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameStorage : MonoBehaviour {
	
	public static GameStorage storage;
	
	public float health;
	public float experience;
	

	
	
	public void Awake() {
		
	}
	
	public static void Save(ArrayList tournamentTeams) {
		BinaryFormatter bf = new BinaryFormatter();

		// File.Create truncates an existing file, so each save replaces the previous one.
		FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat");

		for(int i = 0 ; i < GameConstants.tournamentPlayingTeams.Count ; ++ i)
		{
			tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];

		}



		bf.Serialize(file, tournamentTeams);
		Debug.Log("seralize done ");
		file.Close();
		Debug.Log("file closed ");

		
	}

	public static void Load() {

		// With no saved file, the current list is left unchanged.
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat"))

		{
			BinaryFormatter bf = new BinaryFormatter();

			FileStream file = File.Open(Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
			try {
				GameConstants.tournamentPlayingTeams = (ArrayList)bf.Deserialize(file);

				for(int i = 0 ; i < GameConstants.tournamentPlayingTeams.Count ; ++ i)
				{
					tournamentTeam t = (tournamentTeam)GameConstants.tournamentPlayingTeams[i];
				}
			} finally {
				// Closes the stream even if deserialization or the casts throw; the exception
				// still propagates to the caller.
				file.Close();
			}
			
		}
		
	}
}
