/*
 * Defines contracts for measurement calculations and for DICOM objects shown as thumbnails. It
 * also defines an observer arrangement in which a subject reports a ViewerInfo and a ViewerAction
 * to registered observers.
 */
using System.Collections.Generic;
using System.Drawing;

namespace DICOMViewerDAL
{
    public interface ICalculation
    {
        ImageFile Source { get; set; }
        CalculationType MyType { get; set; }
        bool IsAvailable { get; }
        /// <summary>
        /// The Calculate overloads take one, two or three image points and CalculateArea takes two
        /// or four; every overload returns a double.
        /// </summary>
        double Calculate(PointF imagePoint);
        double Calculate(PointF pnt1, PointF pnt2);
        double Calculate(PointF pnt1, PointF pnt2, PointF pnt3);
        double CalculateArea(PointF pnt1, PointF pnt2);
        double CalculateArea(PointF pnt1, PointF pnt2, PointF pnt3, PointF pnt4);
        bool LoadCurrentDICOMObject();
    }

    public interface IGenericDICOMCollection
    {
        List<IThumbnail> GetChildren();
    }

    public interface IThumbnail
    {
        string GetDisplayText();
        bool EqualTo(IThumbnail toObj);
        List<ImageFile> GetImages();
        GenericDICOM GetMyInfo();
        int GetThumbnailIndex();
    }

    public interface IViewerObserver
    {
        /// <summary>
        /// Takes the same parameters as IViewerSubject.NotifyObservers, so a subject can forward
        /// each notification unchanged.
        /// </summary>
        void Update(ViewerInfo info, ViewerAction action);
    }

    public interface IViewerSubject
    {
        void RegisterObserver(IViewerObserver o);
        void RemoveObserver(IViewerObserver o);
        void NotifyObservers(ViewerInfo info, ViewerAction action);
    }
}
