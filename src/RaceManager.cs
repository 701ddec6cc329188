/*
 * At Start, sets Instance and names each car in allCars: the first gets the saved PlayerName, and
 * each other car gets a random name removed from PlaySceneControllerIn's store so it can't be
 * drawn twice. carOrder receives the cars in list order.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RaceManager : MonoBehaviour {

	public PlaySceneController PlaySceneControllerIn;
	public List<Car> allCars = new List<Car>();
	public List<Car> carOrder = new List<Car> ();

	public static RaceManager Instance;

	public void Start()
	{
		Instance = this;


		for (int index = 0; index < allCars.Count; index++)
		{
			if (index == 0)
			{
				allCars [index].AllPlayersNames = PlayerPrefs.GetString ("PlayerName");
			}
			else
			{
				int rand = UnityEngine.Random.Range (0, PlaySceneControllerIn.AllPlayersNamesStore.Count);
				allCars [index].AllPlayersNames = PlaySceneControllerIn.AllPlayersNamesStore [rand];
				PlaySceneControllerIn.AllPlayersNamesStore.RemoveAt (rand);
			}

			carOrder.Add(allCars[index]);

		}
	}





}
