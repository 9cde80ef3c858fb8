/*
 * Keeps the farm names in a static list shared by every instance and kept across scene loads.
 * Buttons add or remove names, keeping the count between 1 and 6, and AtivarFazendas reads that
 * count to show that many farms.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class ListaDeFazendas : MonoBehaviour
{
    public static List<string> lista = new List<string>{ "Fazenda 1", "Fazenda 2", "Fazenda 3" };
    [SerializeField] TextMeshProUGUI textoLista;
    [SerializeField] TextMeshProUGUI textoDeAviso;
    [SerializeField] private bool estaNaLista;
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public int GetTamanhoDaLista(){
        return lista.Count;
    }

    // Update is called once per frame
    void Update()
    {
        if(estaNaLista){
            textoLista.text = "";
            for(int i = 0; i < lista.Count; i++){
                textoLista.text += "[" + lista[i] + "]" + "\n";
            }
        }
    }
    public void AdicionarFazenda(){
        if(lista.Count >= 6){
            StartCoroutine(AtivarTextoAviso("Limite de fazendas atingido!"));
        }else{
            // Names follow the count, so with three entries the next is Fazenda 4. Removal always
            // takes the last entry.
            lista.Add("Fazenda " + (lista.Count + 1));
        }
    }
    public void RemoverFazenda(){
        if(lista.Count <= 1){
            StartCoroutine(AtivarTextoAviso("Deve haver ao menos uma fazenda!"));
        }else{
            lista.RemoveAt(lista.Count - 1);
        }
    }
    IEnumerator AtivarTextoAviso(string mensagem){
        textoDeAviso.text = mensagem;
        yield return new WaitForSeconds(3);
        textoDeAviso.text = "";
    }
}
