// The start, doing the engine's part: builds in code the objects that the scenes would hold, hands
// them to SceneManager by build index, runs the frames and turns typed commands into the scenes'
// clicks and inputs.
using System;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
    public static void Main()
    {
        Console.WriteLine(Start());
        for (string line; (line = Console.ReadLine()) != null;)
            Console.WriteLine($"> {line}\n{Run(line)}");
    }

    // Hands the scenes over and loads scene 0; returns the screen after a frame.
    public static string Start()
    {
        SceneManager.scenes = new Action[] { CenaFazendas, CenaConfiguração, CenaListaDeFazendas };
        SceneManager.LoadScene(0);
        return Frame();
    }

    // Runs one command and a frame; returns the exception that the command threw, if any, and the screen.
    public static string Run(string line)
    {
        var words = line.Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        var console = "";
        try
        {
            switch (words[0])
            {
                case "cena": Find<Level>().carregarLevel(int.Parse(arg)); break;
                case "adicionar": Find<ListaDeFazendas>().AdicionarFazenda(); break;
                case "remover": Find<ListaDeFazendas>().RemoverFazenda(); break;
                case "temperatura": Find<ValoresConfiguração>().LerTemperaturaDeAtivaçãoSensores(arg); break;
                case "ventilacao": Find<ValoresConfiguração>().LerPotência(arg); break;
                case "esperar":
                    for (var frames = int.Parse(arg) * Time.FramesPerSecond; frames > 0; frames--) Engine.Frame();
                    break;
                default: throw new ArgumentException("comando desconhecido: " + words[0]);
            }
        }
        catch (Exception e)
        {
            console = e.GetType().Name + ": " + e.Message + "\n";
        }
        return console + Frame();
    }

    // Each active text that is not empty and each active sprite's name, behind its object's name.
    static string Frame()
    {
        Engine.Frame();
        return string.Join("\n",
            from o in SceneManager.objects
            where o.activeSelf
            from shown in new[] { o.GetComponent<TextMeshProUGUI>()?.text, o.GetComponent<SpriteRenderer>()?.sprite?.name }
            where !string.IsNullOrEmpty(shown)
            select o.name + ": " + shown.Replace("\n", "\\n"));
    }

    static T Find<T>() => SceneManager.objects.Select(o => o.GetComponent<T>()).First(c => c != null);

    static void CenaFazendas()
    {
        new GameObject("Level").AddComponent<Level>();
        var lista = new GameObject("ListaDeFazendas").AddComponent<ListaDeFazendas>();
        var valores = new GameObject("ValoresConfiguração").AddComponent<ValoresConfiguração>();
        var ativar = new GameObject("AtivarFazendas").AddComponent<AtivarFazendas>();
        GameObject[] fazendas = new GameObject[6], icones = new GameObject[6], textosIcones = new GameObject[6],
            textosEstados = new GameObject[6], rotulos = new GameObject[6];
        for (var i = 0; i < 6; i++)
        {
            var n = i + 1;
            fazendas[i] = new GameObject("Fazenda " + n);
            fazendas[i].AddComponent<SpriteRenderer>();
            icones[i] = new GameObject("Icone " + n);
            icones[i].AddComponent<SpriteRenderer>();
            icones[i].AddComponent<Icone>().estadosIcone = Sprites();
            var textoIcone = Text("TextoIcone " + n);
            var textoFazenda = Text("TextoFazenda " + n);
            Set(fazendas[i].AddComponent<Fazenda>(), ("estadosFazenda", Sprites()), ("valoresConfiguração", valores),
                ("icone", icones[i].GetComponent<Icone>()), ("textoIcone", textoIcone), ("textoFazenda", textoFazenda), ("númeroFazenda", n));
            textosIcones[i] = textoIcone.gameObject;
            textosEstados[i] = textoFazenda.gameObject;
            rotulos[i] = Text("Rotulo " + n, "Fazenda " + n).gameObject;
        }
        Set(ativar, ("Fazendas", fazendas), ("Icones", icones), ("TextosIconesFazenda", textosIcones),
            ("TextosEstadosFazenda", textosEstados), ("TextosFazendas", rotulos), ("listaDeFazendas", lista));
    }

    static void CenaConfiguração()
    {
        new GameObject("Level").AddComponent<Level>();
        new GameObject("ValoresConfiguração").AddComponent<ValoresConfiguração>();
    }

    static void CenaListaDeFazendas()
    {
        new GameObject("Level").AddComponent<Level>();
        Set(new GameObject("ListaDeFazendas").AddComponent<ListaDeFazendas>(),
            ("estaNaLista", true), ("textoLista", Text("Lista")), ("textoDeAviso", Text("Aviso")));
    }

    // Idle, sunny, ventilating: blank sprites, a name each.
    static Sprite[] Sprites() => new[] { "ocioso", "ensolarado", "ventilando" }.Select(s => new Sprite { name = s }).ToArray();

    static TextMeshProUGUI Text(string name, string text = "")
    {
        var component = new GameObject(name).AddComponent<TextMeshProUGUI>();
        component.text = text;
        return component;
    }

    // Sets a script's [SerializeField] fields by name, as the engine's scene loading does.
    static void Set(object script, params (string field, object value)[] fields)
    {
        foreach (var (field, value) in fields)
            script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
