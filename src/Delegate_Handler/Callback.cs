namespace Delegate_Handler
{
    /// <summary>
    /// Lo que recibe quien hace una petición con DHandler: la respuesta del servidor.
    /// </summary>
    public delegate void Callback(CloudClass cloud);
}
