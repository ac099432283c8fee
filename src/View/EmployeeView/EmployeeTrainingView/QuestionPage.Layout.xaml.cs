/*
 * Builds the quiz question page in code, bound to QuizTypeViewModel: a timer, the question with
 * optional image and options, a summary popup over a grey overlay, and Next and Submit buttons.
 */
using BELVEVAN.LanguageResources;
using BELVEVAN.ViewModel.EmployeeViewModel.EmployeeTrainingViewModel;
using BELVEVAN.Views.PartialViews;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace BELVEVAN.View.EmployeeView.EmployeeTrainingView;

public partial class QuestionPage : ContentPage
{
    private QuizTypeViewModel VM;
    private ListView employeelstDetails;

    /// <summary>
    /// Builds the whole page in code; every binding path resolves against the QuizTypeViewModel set
    /// as BindingContext.
    /// </summary>
    private void InitializeComponent()
    {
        VM = new QuizTypeViewModel();

        Microsoft.Maui.Controls.PlatformConfiguration.iOSSpecific.Page.SetUseSafeArea(this, true);
        NavigationPage.SetHasNavigationBar(this, false);
        HideSoftInputOnTapped = true;
        Title = "QuestionPage";
        BindingContext = VM;

        // Header
        var headerLabel = new Label
        {
            Text = "Questions View",
            Margin = new Thickness(10, 0, 0, 0),
            TextColor = Colors.Black,
            FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
            FontAttributes = FontAttributes.Bold,
            VerticalOptions = LayoutOptions.Center
        };
        var headerStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Children = { headerLabel }
        };
        Grid.SetColumn(headerStack, 0);
        var headerGrid = new Grid
        {
            ColumnDefinitions =
            {
                new ColumnDefinition(new GridLength(8, GridUnitType.Star)),
                new ColumnDefinition(new GridLength(2, GridUnitType.Star))
            },
            Children = { headerStack }
        };
        var headerFrame = new Frame
        {
            Padding = new Thickness(0),
            Margin = new Thickness(0, 0, 0, 5),
            Content = headerGrid
        };
        headerFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "WhiteText");
        Grid.SetRow(headerFrame, 0);

        // Timer
        var timerLabel = new Label
        {
            FontAttributes = FontAttributes.Bold,
            TextColor = Colors.White,
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            FontSize = 15,
            Margin = new Thickness(0)
        };
        timerLabel.SetBinding(Label.TextProperty, "EmpQuizModel.Quiztimer");
        var timerFrame = new Frame
        {
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(0, 0, 5, 10),
            BackgroundColor = Colors.Orange,
            CornerRadius = 15,
            HeightRequest = 45,
            WidthRequest = 80,
            VerticalOptions = LayoutOptions.FillAndExpand,
            Content = new StackLayout
            {
                HeightRequest = 45,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Children = { timerLabel }
            }
        };
        Grid.SetRow(timerFrame, 1);

        // Question
        var serialSpan = new Span { TextColor = Colors.Black, FontSize = 15 };
        serialSpan.SetBinding(Span.TextProperty, "EmpQuizModel.SerialNumber");
        var serialLabel = new Label
        {
            Margin = new Thickness(3, 5, 0, 0),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    serialSpan,
                    new Span { Text = ".", TextColor = Colors.Black, FontSize = 15 }
                }
            }
        };
        var serialStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children = { serialLabel }
        };
        var questionLabel = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(10, 5, 0, 0),
            TextColor = Colors.Black,
            FontSize = 15
        };
        questionLabel.SetBinding(Label.TextProperty, "EmpQuizModel.QuestionForQuiz");
        var questionStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children = { serialStack, questionLabel }
        };

        var questionImage = new Image { Margin = new Thickness(0, 7, 0, 0) };
        questionImage.SetBinding(Image.SourceProperty, "EmpQuizModel.QuestionImageUrl");
        questionImage.SetBinding(VisualElement.IsVisibleProperty, "IsVisibleQuestionImageUrl");
        var imageTap = new TapGestureRecognizer();
        imageTap.SetBinding(TapGestureRecognizer.CommandProperty, "ViewImageCommand");
        questionImage.GestureRecognizers.Add(imageTap);

        employeelstDetails = new ListView
        {
            BackgroundColor = Colors.Transparent,
            HasUnevenRows = true,
            SelectionMode = ListViewSelectionMode.None,
            SeparatorVisibility = SeparatorVisibility.None
        };
        employeelstDetails.SetBinding(ListView.ItemsSourceProperty, "EmpQuizModel.OptionList");
        employeelstDetails.SetBinding(ListView.SelectedItemProperty, "SelectedOption");
        employeelstDetails.ItemTemplate = LoadDataTemplate();

        var notesSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Colors.Black };
        notesSpan.SetBinding(Span.TextProperty, "EmpQuizModel.Notes");
        var notesLabel = new Label
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            Margin = new Thickness(5, 10, 0, 0),
            FormattedText = new FormattedString
            {
                Spans =
                {
                    new Span { Text = "Notes", TextColor = Colors.Black, FontSize = 20 },
                    new Span { Text = " : ", TextColor = Colors.Black },
                    notesSpan
                }
            }
        };
        var notesStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children = { notesLabel }
        };
        Grid.SetRow(notesStack, 1);
        var notesGrid = new Grid
        {
            RowSpacing = 2,
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            Children = { notesStack }
        };
        Grid.SetRow(notesGrid, 2);
        var notesFrame = new Frame
        {
            BackgroundColor = Colors.Transparent,
            HorizontalOptions = LayoutOptions.FillAndExpand,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            Padding = new Thickness(1),
            Margin = new OnPlatform<Thickness>
            {
                Platforms =
                {
                    new On { Platform = new[] { "iOS" }, Value = new Thickness(6, 3, 6, 3) },
                    new On { Platform = new[] { "Android" }, Value = new Thickness(6, 0, 6, 0) }
                }
            },
            Content = notesGrid
        };
        Grid.SetRow(notesFrame, 0);
        notesFrame.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.ResultPopup");

        var questionContent = new StackLayout
        {
            Children = { questionStack, questionImage, employeelstDetails, notesFrame }
        };
        Grid.SetRow(questionContent, 1);
        var questionGrid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            Children = { questionContent }
        };
        Grid.SetRow(questionGrid, 2);
        var questionFrame = new Frame
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            BorderColor = Colors.LightGray,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            BackgroundColor = Colors.Transparent,
            Padding = new Thickness(1),
            Margin = new OnPlatform<Thickness>
            {
                Platforms =
                {
                    new On { Platform = new[] { "iOS" }, Value = new Thickness(6, 3, 6, 3) },
                    new On { Platform = new[] { "Android" }, Value = new Thickness(10, 0, 10, 0) }
                }
            },
            Content = questionGrid
        };
        Grid.SetRow(questionFrame, 2);
        questionFrame.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.IsVisbleQuestionFrame");

        // Summary overlay
        var summaryOverlay = new Grid
        {
            Background = Brush.LightGray,
            Opacity = 0.3
        };
        Grid.SetRow(summaryOverlay, 1);
        Grid.SetRowSpan(summaryOverlay, 2);
        summaryOverlay.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.SummaryPopup");

        // Summary
        var summaryTitle = new Label
        {
            Text = "Summary Result",
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            FontAttributes = FontAttributes.Bold,
            Margin = new Thickness(5, 10, 0, 0),
            TextColor = Colors.Green,
            FontSize = 20
        };

        var totalSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Colors.Black };
        totalSpan.SetBinding(Span.TextProperty, "EmpQuizModel.TotalQuestions");
        var totalStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children =
            {
                new Label
                {
                    Margin = new Thickness(5, 10, 0, 0),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "Total Questions", TextColor = Colors.Black, FontSize = 20 },
                            new Span { Text = " : ", TextColor = Colors.Black },
                            totalSpan
                        }
                    }
                }
            }
        };

        var correctSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Colors.Black };
        correctSpan.SetBinding(Span.TextProperty, "EmpQuizModel.Correctanswers");
        var correctStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children =
            {
                new Label
                {
                    Margin = new Thickness(5, 10, 0, 0),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "Correct Answers", TextColor = Colors.Black, FontSize = 20 },
                            new Span { Text = " : ", TextColor = Colors.Black },
                            correctSpan
                        }
                    }
                }
            }
        };

        var wrongSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Colors.Black };
        wrongSpan.SetBinding(Span.TextProperty, "EmpQuizModel.Wronganswers");
        var wrongStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children =
            {
                new Label
                {
                    Margin = new Thickness(5, 10, 0, 0),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "Wrong Answers", TextColor = Colors.Black, FontSize = 20 },
                            new Span { Text = " : ", TextColor = Colors.Black },
                            wrongSpan
                        }
                    }
                }
            }
        };

        var statusSpan = new Span { FontAttributes = FontAttributes.Bold, FontSize = 20, TextColor = Colors.Black };
        statusSpan.SetBinding(Span.TextProperty, "EmpQuizModel.Statusforthequiz");
        var statusStack = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children =
            {
                new Label
                {
                    Margin = new Thickness(5, 10, 0, 0),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "Status", TextColor = Colors.Black, FontSize = 20 },
                            new Span { Text = " : ", TextColor = Colors.Black },
                            statusSpan
                        }
                    }
                }
            }
        };

        var okButton = new Button
        {
            CornerRadius = 10,
            WidthRequest = 100,
            TextColor = Colors.Black,
            Text = "Ok",
            HorizontalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(0, 30, 20, 0),
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        okButton.SetBinding(Button.CommandProperty, "OksummarypopupCommand");
        okButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "YellowText");

        var summaryContent = new StackLayout
        {
            Children = { summaryTitle, totalStack, correctStack, wrongStack, statusStack, okButton }
        };
        Grid.SetRow(summaryContent, 1);
        var summaryInnerGrid = new Grid
        {
            RowSpacing = 2,
            RowDefinitions = { new RowDefinition(GridLength.Auto), new RowDefinition(GridLength.Auto) },
            Children = { summaryContent }
        };
        Grid.SetRow(summaryInnerGrid, 2);
        var summaryFrame = new Frame
        {
            HorizontalOptions = LayoutOptions.FillAndExpand,
            HeightRequest = 300,
            BorderColor = Colors.LightGray,
            CornerRadius = 10,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HasShadow = true,
            Padding = new Thickness(1),
            Content = summaryInnerGrid
        };
        summaryFrame.SetDynamicResource(VisualElement.BackgroundColorProperty, "WhiteText");
        var summaryStack = new StackLayout { Children = { summaryFrame } };
        Grid.SetRow(summaryStack, 0);
        var summaryGrid = new Grid
        {
            Margin = new Thickness(0, 5, 0, 5),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            RowDefinitions = { new RowDefinition(GridLength.Auto) },
            Children = { summaryStack }
        };
        Grid.SetRow(summaryGrid, 2);
        summaryGrid.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.SummaryPopup");

        // File viewer overlay
        var viewerOverlay = new Grid
        {
            Background = Brush.LightGray,
            Opacity = 0.3,
            IsVisible = false
        };
        Grid.SetRow(viewerOverlay, 1);
        Grid.SetRowSpan(viewerOverlay, 3);

        // File viewer
        var viewerTitle = new Label
        {
            Text = MELVAVEL.TextViewFile,
            VerticalOptions = LayoutOptions.CenterAndExpand,
            Margin = new Thickness(5, 0, 0, 0),
            FontSize = 18
        };
        viewerTitle.SetDynamicResource(Label.TextColorProperty, "WhiteText");
        var closeButton = new ImageButton
        {
            Source = ImageSource.FromFile("close"),
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(0, 0, 10, 0),
            VerticalOptions = LayoutOptions.CenterAndExpand,
            BackgroundColor = Colors.Transparent,
            HeightRequest = 15
        };
        closeButton.SetBinding(ImageButton.CommandProperty, "CloseViewFileCommand");
        var viewerHeader = new StackLayout
        {
            BackgroundColor = Colors.Orange,
            Orientation = StackOrientation.Horizontal,
            HeightRequest = 50,
            Children = { viewerTitle, closeButton }
        };
        var viewerImage = new Image
        {
            HeightRequest = 300,
            VerticalOptions = LayoutOptions.FillAndExpand,
            HorizontalOptions = LayoutOptions.FillAndExpand
        };
        viewerImage.SetBinding(Image.SourceProperty, "QuestionImageUrl");
        var viewerFrame = new Frame
        {
            HasShadow = false,
            HeightRequest = 450,
            VerticalOptions = LayoutOptions.StartAndExpand,
            Margin = new Thickness(10, 20, 10, 0),
            IsVisible = false,
            BorderColor = Colors.DarkGray,
            Content = new StackLayout { Children = { viewerHeader, viewerImage } }
        };
        Grid.SetRow(viewerFrame, 2);

        // Next
        var nextButton = new Button
        {
            CornerRadius = 10,
            WidthRequest = 100,
            TextColor = Colors.White,
            Text = "Next",
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(0, 15, 20, 30),
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        Grid.SetRow(nextButton, 3);
        nextButton.SetBinding(Button.CommandProperty, "NextCommand");
        nextButton.SetBinding(VisualElement.IsEnabledProperty, "EmpQuizModel.Isvisiblenextbutton");
        nextButton.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.NextbuttonIsvisible");
        nextButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "YellowText");

        // Submit
        var submitButton = new Button
        {
            CornerRadius = 10,
            WidthRequest = 100,
            TextColor = Colors.White,
            Text = "Submit",
            HorizontalOptions = LayoutOptions.EndAndExpand,
            Margin = new Thickness(0, 15, 20, 30),
            VerticalOptions = LayoutOptions.EndAndExpand
        };
        Grid.SetRow(submitButton, 3);
        submitButton.SetBinding(Button.CommandProperty, "QuizSubmitCommand");
        submitButton.SetBinding(VisualElement.IsEnabledProperty, "EmpQuizModel.Isenabledsubmitbutton");
        submitButton.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.IsvisiblSubmitbutton");
        submitButton.SetDynamicResource(VisualElement.BackgroundColorProperty, "YellowText");

        // No record
        var noRecordLabel = new Label
        {
            Text = MELVAVEL.TextNoRecord,
            TextColor = Colors.Black,
            HorizontalOptions = LayoutOptions.Center,
            VerticalOptions = LayoutOptions.Center
        };
        Grid.SetRow(noRecordLabel, 2);
        noRecordLabel.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.Isquizreport");

        var mainGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            RowDefinitions =
            {
                new RowDefinition(new GridLength(0.7, GridUnitType.Star)),
                new RowDefinition(new GridLength(0.7, GridUnitType.Star)),
                new RowDefinition(new GridLength(7.6, GridUnitType.Star)),
                new RowDefinition(new GridLength(1, GridUnitType.Star))
            },
            Children =
            {
                headerFrame,
                timerFrame,
                questionFrame,
                summaryOverlay,
                summaryGrid,
                viewerOverlay,
                viewerFrame,
                nextButton,
                submitButton,
                noRecordLabel
            }
        };
        Grid.SetRow(mainGrid, 0);
        mainGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "BgText");

        var loader = new Loader();
        Grid.SetRow(loader, 0);
        loader.SetBinding(VisualElement.IsVisibleProperty, "EmpQuizModel.IsLoading");

        var rootGrid = new Grid
        {
            RowSpacing = 0,
            ColumnSpacing = 0,
            Children = { mainGrid, loader }
        };
        rootGrid.SetDynamicResource(VisualElement.BackgroundColorProperty, "BgText");

        Content = rootGrid;
    }
}
