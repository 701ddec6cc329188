using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

// A data node.
class Employee
{
	// Private members.
	string name;
	decimal salary;
	
	// Constructor.
	public Employee(string name, decimal salary)
	{
		this.name = name;
		this.salary = salary;
	}
	
	// Overload ToString for this class.
	public override string ToString()
	{
		return string.Format(name);
	}
	
	// Comparison method for employees.
	public static bool RhsIsGreater(object lhs, object rhs)
	{
		// Do a cast to access the Employee class specifics.
		Employee empLhs = (Employee)lhs;
		Employee empRhs = (Employee)rhs;
		
		return empRhs.salary > empLhs.salary;
	}
}

delegate bool CompareOp(object lhs, object rhs);

// Bubblesorter class.
class BubbleSorter
{
	// Static sort method.
	public static void Sort(object[] sortArray, CompareOp gtMethod)
	{
		for(int i = 0; i < sortArray.Length; i++)
		{
			for(int j = i + 1; j < sortArray.Length; j++)
			{
				// Compare elements, test less than.
				if(gtMethod(sortArray[j], sortArray[i]))
				{
					object temp = sortArray[i];
					sortArray[i] = sortArray[j];
					sortArray[j] = temp;
				}
			}
		}
	}
}

// Test class.
class MainEntryPoint : MonoBehaviour{

	public Text txtPos;
	public string stringToEdit = "Player";
	void OnGUI(){
	}
	// Test driver.
	void Start ()
	{
		GlobalData.iLewisHamiltonNo = 0;
		GlobalData.iAyrtonSennaNo = 0;
		GlobalData.iMarioAndrettiNo = 0;
		GlobalData.iAJFoytNo = 0;
		GlobalData.iMarkDonohueNo = 0;
		GlobalData.isFinish = false;
		StartCoroutine (SortingCar());

	}
	/// <summary>
	/// Ranks the five cars by their counters once a second. Each run starts the next one, so only
	/// one chain is alive at a time.
	/// </summary>
	IEnumerator SortingCar(){
		Employee[] employees =
		{
			new Employee(stringToEdit, GlobalData.iLewisHamiltonNo),
			new Employee("Ayrton Senna", GlobalData.iAyrtonSennaNo),
			new Employee("Mario Andretti", GlobalData.iMarioAndrettiNo),
			new Employee("A J Foyt", GlobalData.iAJFoytNo),
			new Employee("Mark Donohue", GlobalData.iMarkDonohueNo),
		};
		
		// Instantiate the Compare method.
		CompareOp employeeCompareOp = Employee.RhsIsGreater;
		
		// Call bubblesort.
		BubbleSorter.Sort(employees, employeeCompareOp);
		
		// Show the player's race position.
		for(int i = 0; i < employees.Length; i++)
		
		{
			if (i == 0 && employees [i].ToString () == "Player") {
				txtPos.text = "5";
			}
			if (i == 1 && employees [i].ToString () == "Player") {
				txtPos.text = "4";
			}
			if (i == 2 && employees [i].ToString () == "Player") {
				txtPos.text = "3";
			}
			if (i == 3 && employees [i].ToString () == "Player") {
				txtPos.text = "2";
			}
			if (i == 4 && employees [i].ToString () == "Player") {
				txtPos.text = "1";
			}
		}
		yield return new WaitForSeconds (1);
		StartCoroutine (SortingCar ());
	}
	
}
