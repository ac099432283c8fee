/*
 * Shows a video or a PDF preview chosen by the URL's ending, sets VM's visibility flags to match,
 * then starts loading the quiz instructions. The button is hidden while a video plays.
 */
using BELVEVAN.ViewModel.EmployeeViewModel;
using System;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView;

public partial class StartYourQuizPage : ContentPage
{
	public StartYourQuizPage(string url = null)
	{
        InitializeComponent();

        if (url != null)
        {
            // EndsWith here is case-sensitive, so a URL ending "MP4" falls through to the last
            // branch.
            if (url.EndsWith("mp4"))
            {
                mediaElement.Source = url;
                VM.IsVisibleVideo = true;
                VM.IsVisiblePDF = false;
            }
            else if (url.EndsWith("pdf"))
            {
                pdfurl.Source = "https://drive.google.com/viewerng/viewer?url=" + url;
                VM.IsVisibleButton = true;
                VM.IsVisibleVideo = false;
                VM.IsVisiblePDF = true;
            }
            else
            {
                VM.IsVisibleVideo = false;
                VM.IsVisibleButton = true;
            }
        }
        else
        {
            VM.IsVisibleButton = true;
        }
        // The task is not awaited, so the constructor returns before the instructions load.
        VM.GetIntructionsByQuizID().ConfigureAwait(true);
    }

    private void mediaElement_MediaEnded(object sender, EventArgs e)
    {
        VM.IsVisibleButton = true;
    }

    private void mediaElement_StateChanged(object sender, CommunityToolkit.Maui.Core.Primitives.MediaStateChangedEventArgs e)
    {
        // Each playback state change hides the button until MediaEnded shows it again.
        if(VM.IsVisibleButton)
        {
            VM.IsVisibleButton = false;
        }
    }
}
