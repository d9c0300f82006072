/*
 * Wraps one Windows Media Encoder session that re-encodes a single input file to an output file,
 * using a profile loaded from disk. The constructor builds the whole session, and startEncoding
 * then prepares and starts it. setFileInfo can replace the metadata, and stopEncoder stops the
 * session. Every method uses the Encoder and DisplayInfo created in the constructor, so all of
 * them depend on the constructor having completed.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WMEncoderLib;
 
namespace dalbevex
{
    class VideoEncoder
    {
        private WMEncoder Encoder;
        private IWMEncVideoSource2 SrcVid;
        private IWMEncProfile2 Profile;
        private IWMEncDisplayInfo DisplayInfo;
        /// <summary>
        /// One source group takes both audio and video from the same input file. The profile is
        /// loaded and assigned after the sources are set, and the display info gets placeholder
        /// text. If any step throws, the exception is passed on to the caller.
        /// </summary>
        public VideoEncoder(string InputFileName, string OutputFileName, string ProfileFileName)
        {

            try
            {
                Profile = new WMEncProfile2Class();
                Encoder = new WMEncoderClass();
                // Only one source group, SG_1, is created. Both sources and the profile below are
                // attached to it.
                IWMEncSourceGroupCollection objSGCollection = Encoder.SourceGroupCollection;
                IWMEncSourceGroup objSrcGrp1 = objSGCollection.Add("SG_1");
                IWMEncSource SrcAud = objSrcGrp1.AddSource(WMENC_SOURCE_TYPE.WMENC_AUDIO);
                SrcAud.SetInput(InputFileName, "", "");
                // The cast to IWMEncVideoSource2 gives access to the cropping margins set next.
                SrcVid = (IWMEncVideoSource2)objSrcGrp1.AddSource(WMENC_SOURCE_TYPE.WMENC_VIDEO);
                SrcVid.SetInput(InputFileName, "", "");
                // Each of the four edges gets a cropping margin of 1.
                SrcVid.CroppingBottomMargin = 1;
                SrcVid.CroppingTopMargin = 1;
                SrcVid.CroppingLeftMargin = 1;
                SrcVid.CroppingRightMargin = 1;
                IWMEncFile objWmeFile = Encoder.File;
                // The output path is set on the encoder's File object rather than on the source
                // group.
                objWmeFile.LocalFileName = OutputFileName;
                Profile.LoadFromFile(ProfileFileName);
                objSrcGrp1.Profile = Profile;
                DisplayInfo = Encoder.DisplayInfo;
                DisplayInfo.Author = "alrovio";
                DisplayInfo.Copyright = "alrovio";
                DisplayInfo.Description = "alrovio";
                DisplayInfo.Rating = "R";
                DisplayInfo.Title = "alrovio";
            }
            catch (Exception ex)
            {
                // A half-built encoder is not handed out: the caller gets the failure.
                throw;
            }
        }
        /// <summary>
        /// STAThread only has an effect on an entry-point Main, so here it does not change the
        /// calling thread's apartment.
        /// </summary>
        [STAThread]
        public int startEncoding()
        {
            // Returns 0 after Start, or -1 on any exception.
            try
            {
                // PrepareToEncode(true) must come before Start. An exception from either call is
                // discarded and reported only as -1.
                Encoder.PrepareToEncode(true);
                Encoder.Start();
            }
            catch (Exception ex)
            {
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Replaces the placeholder metadata from the constructor.
        /// </summary>
        public void setFileInfo(string AuthorName, string CopyrightInfo, string FileDescription, string RatingInfo, string TitleInfo)
        {
            // Values are passed to the encoder as given, with no checks on null or empty text.
            DisplayInfo.Author = AuthorName;
            DisplayInfo.Copyright = CopyrightInfo;
            DisplayInfo.Description = FileDescription;
            DisplayInfo.Rating = RatingInfo;
            DisplayInfo.Title = TitleInfo;
        }
        public void OnStateChange(WMENC_ENCODER_STATE enumState)
        {
            switch (enumState)
            {
                case WMENC_ENCODER_STATE.WMENC_ENCODER_STARTING:
                    break;
                case WMENC_ENCODER_STATE.WMENC_ENCODER_RUNNING:
                    break;
                case WMENC_ENCODER_STATE.WMENC_ENCODER_PAUSED:
                    break;
                case WMENC_ENCODER_STATE.WMENC_ENCODER_STOPPING:
                    break;
                case WMENC_ENCODER_STATE.WMENC_ENCODER_STOPPED:
                    break;
                case WMENC_ENCODER_STATE.WMENC_ENCODER_END_PREPROCESS:
                    break;
                case WMENC_ENCODER_STATE.WMENC_ENCODER_PAUSING:
                    break;

            }
        }

        public void stopEncoder()
        {
            // Stops the Encoder that startEncoding started. The class keeps no flag of its own for
            // whether encoding is running.
            Encoder.Stop();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            startEncoding();
        }


    }
}
