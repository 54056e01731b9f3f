namespace FENTATIA.ObjectModel.OptionModels.CarParkModels
{
    /// <summary>
    /// The kinds of car park display (the shape of what it shows, its arrows and the question mark
    /// of the T variants) that the display models of PartNumberDisplayCarPark fall into.
    /// </summary>
    public enum CarParkDisplayModuleType
    {
        FilledDisplay,
        FilledOutlinedDisplay,
        FilledOutlinedDisplayAQuestionMark,
        FilledOutlinedDisplayAARHArrow,
        FilledOutlinedDisplayAARHArrowAQuestionMark,
        FilledOutlinedDisplayARHArrow,
        FilledOutlinedDisplayARHArrowAQuestionMark,
        FilledDisplay2,
        FilledDisplay2AQuestionMark,
        FilledDisplay2ALHArrow,
        FilledDisplay2ALHArrowAQuestionMark,
        FilledDisplay2ARHArrow,
        FilledDisplay2ARHArrowAQuestionMark,
        FilledDisplay2ALHRHArrow,
        FilledDisplay3,
        FilledDisplay3AQuestionMark,
        FilledDisplay3ALHArrow,
        FilledDisplay3ALHArrowAQuestionMark,
        FilledDisplay3ARHArrow,
        FilledDisplay3ARHArrowAQuestionMark,
        FilledOutlinedDisplay1RHArrow,
        FilledOutlinedDisplay1RHArrowAQuestionMark,
        FilledOutlinedDisplay1LHArrow,
        FilledOutlinedDisplay1LHArrowAQuestionMark,
        FilledDisplay4,
        FilledDisplay4AQuestionMark,
        FilledDisplay9,
        FilledDisplay9AQuestionMark,
        ParkHelpDisplay,
    }
}
