/*
 * Runs one farm's temperature cycle as coroutines chosen each frame by Update: wait for random
 * sun, heat by one degree per second up to the configured activation temperature, then ventilate,
 * cooling one degree per second for the configured duration, and repeat. Each stage swaps the farm
 * and icon sprites and shows a three-second message. The flags below decide which stage starts
 * next.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class Fazenda : MonoBehaviour
{
    [SerializeField] private Sprite[] estadosFazenda;
    [SerializeField] ValoresConfiguração valoresConfiguração;
    [SerializeField] Icone icone;
    [SerializeField] TextMeshProUGUI textoIcone;
    [SerializeField] TextMeshProUGUI textoFazenda;
    [SerializeField] private int temperatura = 25;
    private bool estaEnsolarado;
    /// <summary>
    /// Cleared at the start of each stage and set again when it ends, so Update starts a stage only
    /// once. It is cleared before the first yield, so the later checks in the same Update call
    /// already see it false.
    /// </summary>
    private bool corotinaAtivada;
    private bool ventilaçãoAtivada;
    private int chance;
    /// <summary>
    /// Seconds spent ventilating so far, reset to zero when ventilation ends.
    /// </summary>
    private int tempoPercorrido;
    [SerializeField] private int númeroFazenda;

    // Start is called before the first frame update
    void Start()
    {
        textoIcone.text = "Fazenda " + númeroFazenda + ":\nT: " + temperatura + "C°";
        estaEnsolarado = false;   
        corotinaAtivada = true;
        ventilaçãoAtivada = false;
        chance = 1;
    }

    // Update is called once per frame
    void Update()
    {
        textoIcone.text = "Fazenda " + númeroFazenda + ":\nT: " + temperatura + "C°";
         
        if(!estaEnsolarado && corotinaAtivada && !ventilaçãoAtivada){
            StartCoroutine(AtivarSolAleatoriamente());    
        }
        if(estaEnsolarado && corotinaAtivada && !ventilaçãoAtivada){
            StartCoroutine(AumentarTemperatura());    
        }
        if(!estaEnsolarado && corotinaAtivada && ventilaçãoAtivada){
            StartCoroutine(DiminuirTemperatura());    
        }
    }
    IEnumerator AtivarSolAleatoriamente(){
        
        GetComponent<SpriteRenderer>().sprite = estadosFazenda[0];
        icone.GetComponent<SpriteRenderer>().sprite = icone.estadosIcone[0];
        corotinaAtivada = false;
        while(!estaEnsolarado){
             // With int bounds the upper limit 21 is excluded, giving 1 to 20, so each one-second
             // roll has a 1 in 20 chance.
             chance = UnityEngine.Random.Range(1, 21);
             Debug.Log(chance);
             if(chance == 10){
                Debug.Log("Deu");
                estaEnsolarado = true;
            }
            yield return new WaitForSeconds(1);
        }
        corotinaAtivada = true;
    }
    IEnumerator AumentarTemperatura(){
        
        StartCoroutine(AtivarTextoFazenda("Muito\nEnsolarado!"));
        GetComponent<SpriteRenderer>().sprite = estadosFazenda[1];
        icone.GetComponent<SpriteRenderer>().sprite = icone.estadosIcone[1];
        corotinaAtivada = false;
        // With the defaults 25 and 35 this takes ten seconds. If the temperature already meets the
        // limit, the loop is skipped and ventilation starts at once.
        while(temperatura < valoresConfiguração.GetTemperaturaDeAtivação()){
            temperatura++;
            yield return new WaitForSeconds(1);
        }
        corotinaAtivada = true;
        estaEnsolarado = false;
        ventilaçãoAtivada = true;
    }
    IEnumerator DiminuirTemperatura(){

        StartCoroutine(AtivarTextoFazenda("Ventilando\na fazenda..."));
        GetComponent<SpriteRenderer>().sprite = estadosFazenda[2];
        icone.GetComponent<SpriteRenderer>().sprite = icone.estadosIcone[2];
        corotinaAtivada = false;
        // Cools one degree per second of ventilation, so the default ten seconds takes 35 back to
        // 25, whatever the starting temperature.
        while(tempoPercorrido < valoresConfiguração.GetTempoDeDuraçãoDaVentilação()){
            temperatura--;
            tempoPercorrido++;
            yield return new WaitForSeconds(1);
        }
        corotinaAtivada = true;
        ventilaçãoAtivada = false;
        tempoPercorrido = 0;
        StartCoroutine(AtivarTextoFazenda("Temperatura\nnormalizada!"));
    }
    IEnumerator AtivarTextoFazenda(string mensagem){
        textoFazenda.text = mensagem;
        yield return new WaitForSeconds(3);
        textoFazenda.text = "";
    }
}
