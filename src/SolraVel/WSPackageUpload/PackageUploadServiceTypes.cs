/*
 * Declares member-less upload request, response and fault classes, without any client.
 */
namespace SolraVel.WSPackageUpload
{
    public class uploadFileRequest
    {
    }

    public class uploadFileResponse
    {
    }

    public class faultBean
    {
    }
}
