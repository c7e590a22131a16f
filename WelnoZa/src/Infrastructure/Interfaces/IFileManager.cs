/*
 * Contract for per-order video files: saving bytes by order id, looking one up, sharing, playing,
 * stopping and removing.
 */
namespace WelnoZa.Infrastructure.Interfaces
{
    public interface IFileManager
    {
        bool SaveVideo(byte[] videoData, int orderId);

        bool RemoveLocalFile(string path);

        string OrderVideoExist(int orderId);

        void ShareOrderVideo(string path);

        void PlayOrderVideo(string path);

        void StopVideo();
    }
}
