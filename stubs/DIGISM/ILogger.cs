// Replacement of the DIGI scale driver library (DIGISM): only what VelbeVo calls.
namespace DIGISM
{
    public interface ILogger
    {
        void Log(string text);
    }
}
