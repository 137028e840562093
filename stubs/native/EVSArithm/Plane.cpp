// Stand-in for EVSArithm.dll: least-squares plane through 3D points (for 012 ShapeUtility).
#include "EVSArithm.h"
#include <cmath>

// Fits A*x + B*y + C*z + D = 0 to nPointNum points given as x, y, z doubles (the caller,
// ShapeUtility.GetApproximatePlane, pins a double[]). (A, B, C) is the unit normal that minimises
// the squared distances, turned so that C >= 0. Returns false for fewer than three points or
// points on one line.
EVS_API bool getApproximatePlane(int nPointNum, const double* pdPoint3d, double* pdA, double* pdB, double* pdC, double* pdD)
{
    if (nPointNum < 3 || pdPoint3d == nullptr)
        return false;
    cv::Vec3d centre(0, 0, 0);
    for (int i = 0; i < nPointNum; i++)
        centre += cv::Vec3d(pdPoint3d + i * 3);
    centre *= 1.0 / nPointNum;
    cv::Matx33d cov = cv::Matx33d::zeros();
    for (int i = 0; i < nPointNum; i++)
    {
        cv::Vec3d d = cv::Vec3d(pdPoint3d + i * 3) - centre;
        cov += d * d.t();
    }
    cv::Mat values, vectors;
    cv::eigen(cv::Mat(cov), values, vectors);
    // Eigenvalues come largest first: the normal is the last vector; a second eigenvalue of zero
    // means the points are on one line.
    if (values.at<double>(1) <= 1e-12 * std::max(1.0, values.at<double>(0)))
        return false;
    cv::Vec3d n(vectors.at<double>(2, 0), vectors.at<double>(2, 1), vectors.at<double>(2, 2));
    if (n[2] < 0 || (n[2] == 0 && (n[1] < 0 || (n[1] == 0 && n[0] < 0))))
        n = -n;
    *pdA = n[0];
    *pdB = n[1];
    *pdC = n[2];
    *pdD = -n.dot(centre);
    return true;
}
