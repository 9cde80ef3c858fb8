/*
 * Drives the game only through Program.Start and Program.Run, as typed commands would, and checks
 * single lines of each returned screen, found by object name. TresFazendas puts the farm list back
 * to a known three before each test, because values set in one scene carry into the next. Time
 * moves only through "esperar", in frames at 10 per second. The farm count and configuration must
 * be set in scenes 2 and 1 before scene 0 is loaded.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// One class, so the tests, which share the scripts' static values, do not run in parallel.
public class Testes
{
    // Starts the program and brings the farm list back to three, in scene 2.
    static string TresFazendas()
    {
        Program.Start();
        Program.Run("cena 2");
        // Five removals take any count up to six down to one, the floor; two additions then give
        // three.
        for (var i = 0; i < 5; i++) Program.Run("remover");
        Program.Run("adicionar");
        Program.Run("adicionar");
        // Three seconds (30 frames) let the warning clear, as the first test checks.
        return Program.Run("esperar 3");
    }

    // What the screen shows for that object, or null.
    static string Tela(string tela, string objeto) =>
        tela.Split('\n').Where(l => l.StartsWith(objeto + ": ")).Select(l => l.Substring(objeto.Length + 2)).FirstOrDefault();

    /// <summary>
    /// "esperar 0" runs no loop frames, but Run always ends with one, so each pass is one frame and
    /// Quadros(10) is one second.
    /// </summary>
    static string Quadros(int n)
    {
        var tela = "";
        while (n-- > 0) tela = Program.Run("esperar 0");
        return tela;
    }

    [Fact]
    public void ListaDeFazendasVaiDeUmASeis()
    {
        Assert.Equal(@"[Fazenda 1]\n[Fazenda 2]\n[Fazenda 3]\n", Tela(TresFazendas(), "Lista"));
        for (var i = 0; i < 3; i++) Program.Run("adicionar");
        var tela = Program.Run("adicionar");
        Assert.Equal("Limite de fazendas atingido!", Tela(tela, "Aviso"));
        Assert.Equal(@"[Fazenda 1]\n[Fazenda 2]\n[Fazenda 3]\n[Fazenda 4]\n[Fazenda 5]\n[Fazenda 6]\n", Tela(tela, "Lista"));
        Assert.Null(Tela(Program.Run("esperar 3"), "Aviso"));
        for (var i = 0; i < 5; i++) Program.Run("remover");
        tela = Program.Run("remover");
        Assert.Equal("Deve haver ao menos uma fazenda!", Tela(tela, "Aviso"));
        Assert.Equal(@"[Fazenda 1]\n", Tela(tela, "Lista"));
    }

    [Fact]
    public void ConfiguracaoECicloDaFazenda()
    {
        TresFazendas();
        Program.Run("cena 1");
        Program.Run("temperatura 30");
        Program.Run("ventilacao 4");
        // With nothing after the command word the parse fails; Run catches it and shows the
        // exception type first.
        Assert.StartsWith("FormatException", Program.Run("temperatura "));
        Assert.StartsWith("FormatException", Program.Run("ventilacao "));

        var tela = Program.Run("cena 0");
        Assert.Equal(@"Fazenda 1:\nT: 25C°", Tela(tela, "TextoIcone 1"));
        Assert.Equal("ocioso", Tela(tela, "Fazenda 1"));
        Assert.Equal("ocioso", Tela(tela, "Icone 1"));
        for (var quadro = 0; Tela(tela, "Fazenda 1") != "ensolarado"; quadro++)
        {
            // Caps the wait at 6000 frames, so a sun that never comes fails instead of looping
            // forever.
            Assert.True(quadro < 600 * Time.FramesPerSecond, "no sun in 600 s");
            tela = Quadros(1);
        }
        Assert.Equal("ensolarado", Tela(tela, "Icone 1"));
        Assert.Equal(@"Muito\nEnsolarado!", Tela(tela, "TextoFazenda 1"));
        // One second per step: 26, 27 and so on up to 30.
        for (var t = 26; t <= 30; t++)
            Assert.Equal($@"Fazenda 1:\nT: {t}C°", Tela(Quadros(Time.FramesPerSecond), "TextoIcone 1"));

        // The second after 30 turns to ventilating and already reads 29.
        tela = Quadros(Time.FramesPerSecond);
        Assert.Equal("ventilando", Tela(tela, "Fazenda 1"));
        Assert.Equal("ventilando", Tela(tela, "Icone 1"));
        Assert.Equal(@"Ventilando\na fazenda...", Tela(tela, "TextoFazenda 1"));
        Assert.Equal(@"Fazenda 1:\nT: 29C°", Tela(tela, "TextoIcone 1"));
        for (var t = 28; t >= 26; t--)
            Assert.Equal($@"Fazenda 1:\nT: {t}C°", Tela(Quadros(Time.FramesPerSecond), "TextoIcone 1"));

        tela = Quadros(Time.FramesPerSecond);
        Assert.Equal(@"Temperatura\nnormalizada!", Tela(tela, "TextoFazenda 1"));
        Assert.Equal(@"Fazenda 1:\nT: 26C°", Tela(tela, "TextoIcone 1"));
        Assert.Equal("ocioso", Tela(tela, "Fazenda 1"));
        Assert.Equal("ocioso", Tela(tela, "Icone 1"));
    }

    [Fact]
    public void PainelMostraUmaVagaPorFazenda()
    {
        TresFazendas();
        Program.Run("adicionar");
        Program.Run("cena 0");
        // GameObject.Find sees only active objects, so four farms mean slots 1 to 4 are active and
        // 5 and 6 are not.
        foreach (var nome in new[] { "Fazenda ", "Icone ", "TextoIcone ", "TextoFazenda ", "Rotulo " })
            for (var n = 1; n <= 6; n++)
                Assert.Equal(n <= 4, GameObject.Find(nome + n) != null);
    }
}
