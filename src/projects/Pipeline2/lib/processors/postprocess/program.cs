using System;
using System.IO;
using RSG.Base.OS;
using RSG.Base.Logging;

using ZipFile = Ionic.Zip.ZipFile;

namespace RSG.Pipeline.Animation.Postprocess
{
    /// <summary>
    /// Assembles the clip and anim files into a zip.
    /// </summary>
    sealed class Program
    {
        #region Constants
        private static readonly int EXIT_SUCCESS = 0;
        private static readonly int EXIT_ERROR = 1;

        private static readonly String OPTION_INPUTDIR = "inputdir";
        private static readonly String OPTION_OUTPUTFILE = "outputfile";
        #endregion // Constants

        #region Private Functions
        /// <summary>
        /// The entry point that zips a directory of files.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            int exitCode = EXIT_SUCCESS;

            LongOption[] lopts = new LongOption[] { 
                new LongOption( OPTION_INPUTDIR, LongOption.ArgType.Required, 'i' ),
                new LongOption( OPTION_OUTPUTFILE, LongOption.ArgType.Required, 'o' )
            };

            Getopt getOpts = new Getopt(args, lopts);
            string inputDir = getOpts[OPTION_INPUTDIR] as String;
            string outputFile = getOpts[OPTION_OUTPUTFILE] as String;

            // The search covers only the top level of inputDir, and it runs outside the try, so a
            // missing directory is not reported as EXIT_ERROR.
            string[] clipFiles = Directory.GetFiles(inputDir, "*.clip");
            string[] animFiles = Directory.GetFiles(inputDir, "*.anim");
            string[] filesToZip = new string[clipFiles.Length + animFiles.Length];

            // Clips come first, then anims at offset clipFiles.Length; with 3 clips and 2 anims,
            // the anims fill indices 3 and 4.
            System.Array.Copy(clipFiles, 0, filesToZip, 0, clipFiles.Length);
            System.Array.Copy(animFiles, 0, filesToZip, clipFiles.Length, animFiles.Length);

            try
            {
                using (ZipFile zip = new ZipFile(outputFile))
                {
                    // An empty archive directory path puts every file at the root of the zip, so
                    // entries keep only their file names.
                    zip.AddFiles(filesToZip, "");
                    zip.Save();
                }
            }
            catch (Exception)
            {
                // Any failure lists every file, not only the one that failed.
                exitCode = EXIT_ERROR;
                string fileListString = "";
                foreach(string file in filesToZip)
                {
                    fileListString = String.Format("{0}{1},\n", fileListString, file);
                }
                Console.WriteLine("Error: Could not zip the following files:\n {0}", fileListString);
            }            
            return exitCode;
        }
        #endregion // Private Functions
    }

} // RSG.Pipeline.Animation.Postprocess namespace
