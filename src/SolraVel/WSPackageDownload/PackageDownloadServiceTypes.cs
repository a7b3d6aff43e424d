/*
 * Declares member-less download request, response and fault classes with no client.
 */
namespace SolraVel.WSPackageDownload
{
    public class downloadFileRequest
    {
    }

    public class downloadFileResponse
    {
    }

    public class faultBean
    {
    }
}
