/*
 * Tells an operation whether to encrypt or decrypt its data.
 */
namespace SharpAESCrypt
{
    public enum OperationMode
    {
        Encrypt = 0,
        Decrypt = 1
    };
}
