namespace Dorrimex.Maui
{
    public static class SaveService
    {
        /// <summary>
        /// Writes the stream's bytes to the cache folder under fileName and opens the file. Callers
        /// do not await it or rewind the stream, so the whole buffer is written and errors end here.
        /// </summary>
        public static async Task SaveAndView(string fileName, string contentType, MemoryStream stream)
        {
            try
            {
                string path = Path.Combine(FileSystem.CacheDirectory, fileName);
                File.WriteAllBytes(path, stream.ToArray());
                await Launcher.OpenAsync(new OpenFileRequest(fileName, new ReadOnlyFile(path, contentType)));
            }
            catch
            {
            }
        }
    }
}
