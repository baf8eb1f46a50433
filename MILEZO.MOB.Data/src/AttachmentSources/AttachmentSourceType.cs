/*
 * Names where an attachment comes from: the camera or a gallery directory.
 */
namespace MILEZO.MOB.Data.AttachmentSources
{
    public enum AttachmentSourceType
    {
        Camera,
        GalleryDirectory
    }
}
