/*
 * Calls HSClass and Delegate_Handler helpers directly, without running a game. The tests check
 * half-open ranges, Unix seconds, transform parents, password and email rules, and encodings that
 * must come back unchanged.
 */
using OBTARIX;

// Las reglas de las utilidades del juego: rangos, segundos, padres, contraseñas, correos y cifrados.
public class ReglasTests
{
    [Fact]
    public void EntreIncluyeElMenorYExcluyeElMayor()
    {
        // Between(1, 1, 5) is true but Between(5, 1, 5) is false, so the range is [low, high).
        Assert.True(HSClass.Between(1, 1, 5));
        Assert.True(HSClass.Between(4, 1, 5));
        Assert.False(HSClass.Between(5, 1, 5));
        Assert.False(HSClass.Between(0, 1, 5));
    }

    [Fact]
    public void LosSegundosSonLosDeUnixYElPadreElDelTransform()
    {
        // A second either way is allowed, since the clock can tick between the two reads.
        Assert.InRange(HSClass.comparaSegundos() - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -1, 1);
        UnityEngine.GameObject padre = new UnityEngine.GameObject("Padre");
        UnityEngine.GameObject hijo = new UnityEngine.GameObject("Hijo");
        hijo.transform.SetParent(padre.transform);
        Assert.Same(padre, HSClass.GetParent(hijo));
    }

    [Theory]
    [InlineData("Clave.1", true)]
    [InlineData("clave.1", false)]
    [InlineData("Clave1", false)]
    [InlineData("Cl.1", false)]
    public void LaContraseñaPideMayusculaPuntoYSeisCaracteres(string clave, bool valida)
    {
        // "Clave.1" passes, while a lowercase start, a missing dot or only four characters each
        // fail.
        Assert.Equal(valida, HSClass.EsTextoValido(clave));
    }

    [Theory]
    [InlineData("pepe@correo.com", true)]
    [InlineData("malo@", false)]
    [InlineData("a..b@correo.com", false)]
    [InlineData("sin-arroba.com", false)]
    public void ElCorreoSeValida(string correo, bool valido)
    {
        // A missing domain, a doubled dot before the @ or no @ at all each fail.
        Assert.Equal(valido, HSClass.EsEmailValido(correo));
    }

    [Fact]
    public void LosCifradosVanYVuelven()
    {
        HSClass.EncryptPP cifrado = new HSClass.EncryptPP();
        // The same key, 2, must be used both to encrypt and to decrypt for the text to come back.
        string oculto = cifrado.encryptPP("ana*100*mujer", 2);
        Assert.NotEqual("ana*100*mujer", oculto);
        Assert.Equal("ana*100*mujer", cifrado.decryptPP(oculto, 2));
        Assert.Equal("pizzería", Delegate_Handler.Encrypt.DecodeBase64(Delegate_Handler.Encrypt.Base64("pizzería")));
        // Only the first sixteen hex digits of the digest of "abc" are compared.
        Assert.StartsWith("ddaf35a193617aba", Delegate_Handler.Encrypt.SHA512("abc"));
    }
}
