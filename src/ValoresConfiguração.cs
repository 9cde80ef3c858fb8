/*
 * Holds the activation temperature and ventilation duration in static fields, so values typed into
 * the two input handlers reach every farm. int.Parse throws on non-numeric text, leaving the
 * previous value.
 */
using UnityEngine;

public class ValoresConfiguração : MonoBehaviour
{
    private static int temperaturaDeAtivação = 35;
    private static int tempoDeDuraçãoDaVentilação = 10;

    public int GetTemperaturaDeAtivação(){
        return temperaturaDeAtivação;
    }

    
    public int GetTempoDeDuraçãoDaVentilação(){
        return tempoDeDuraçãoDaVentilação;
    }
    public void LerTemperaturaDeAtivaçãoSensores(string tempAtivação){
        temperaturaDeAtivação = int.Parse(tempAtivação);
        Debug.Log(temperaturaDeAtivação);
    }
    public void LerPotência(string tempoDuração){
        tempoDeDuraçãoDaVentilação = int.Parse(tempoDuração);
        Debug.Log(tempoDeDuraçãoDaVentilação);
    }
    
}
