/*
 * Names two camera capture kinds by integer: thumbnail 0, full-size photo 1.
 */
using UnityEngine;

public enum AN_CameraCaptureType {
    Thumbnail = 0,
    FullSizePhoto = 1
}
