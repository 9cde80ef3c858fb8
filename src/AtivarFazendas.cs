using TMPro;
using UnityEngine;

/// <summary>
/// Shows only as many farm slots as ListaDeFazendas holds; all five arrays must have at least six
/// entries, index-aligned per farm.
/// </summary>
public class AtivarFazendas : MonoBehaviour
{
    [SerializeField] GameObject[] Fazendas;
    [SerializeField] GameObject[] Icones;
    [SerializeField] GameObject[] TextosIconesFazenda;
    [SerializeField] GameObject[] TextosEstadosFazenda;
    [SerializeField] GameObject[] TextosFazendas;
    [SerializeField] ListaDeFazendas listaDeFazendas;

    // Start is called before the first frame update
    void Start()
    {
        //Desativando os 6 gameobjects frente a quantidade de fazendas.
        for(int i = 0; i < 6; i++){
            // Hide every slot first so a shorter list leaves the extra slots hidden rather than
            // keeping their scene-default state.
            Fazendas[i].SetActive(false);
            Icones[i].SetActive(false);
            TextosIconesFazenda[i].SetActive(false);
            TextosEstadosFazenda[i].SetActive(false);
            TextosFazendas[i].SetActive(false);
        }

        //Ativando a quantidade de fazendas
        for(int j = 0; j < listaDeFazendas.GetTamanhoDaLista(); j++){
            Fazendas[j].SetActive(true);
            Icones[j].SetActive(true);
            TextosIconesFazenda[j].SetActive(true);
            TextosEstadosFazenda[j].SetActive(true);
            TextosFazendas[j].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
