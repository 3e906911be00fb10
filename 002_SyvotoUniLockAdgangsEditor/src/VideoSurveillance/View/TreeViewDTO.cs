namespace Syvoto.UniLock.AdgangsEditor.VideoSurveillance.View
{
    /// <summary>
    /// One entry of a tree view that a video server view is filled with (IVideoServerView.SetView):
    /// the id of the object it stands for and the text it shows.
    /// </summary>
    public class TreeViewDTO
    {
        public string Id { get; set; }
        public string Text { get; set; }
    }
}
