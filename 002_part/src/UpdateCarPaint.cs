/*
 * Recolors this object's Renderer by putting a paint material into one fixed slot of its materials
 * array and a trim material into a slot picked from the parent object's name. The public update
 * methods differ in the paint slot they write and, for two of them, in an optional extra object
 * that also gets the paint in its slot 1. Each reads the materials array, edits it, passes it
 * through updateTrimMaterial, and assigns it back. The selectedMaterial field is shared by all
 * these methods. A call whose paint equals the last applied paint does nothing, trim included.
 */
using System;
[System.Serializable]
public class UpdateCarPaint : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Writes paint to slot 0 of this object's Renderer. A Renderer must be attached, or reading
    /// .materials throws. The array needs at least one entry, plus whatever trim slot the parent's
    /// name selects.
    /// </summary>
    public virtual void updateCarPaintMaterialAtZeroPosition(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        // Skips everything when paint is the material stored by the previous call of any of these
        // methods, not the one actually in the renderer's slot. A new trimPaint passed with an
        // unchanged paint is therefore never applied.
        if (selectedMaterial != paint) {
            // Recorded before the renderer is touched, so from here on a repeat call with this
            // same paint is a no-op.
            selectedMaterial = paint;
            // Renderer.materials hands back a copy of the array and gives this renderer its own
            // material instances. Edits below have no effect until the array is assigned back.
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[0] = paint;
            // Trim is written after the paint, so a shared slot would end up holding the trim. No
            // name in updateTrimMaterial maps to slot 0, so here paint and trim always land in
            // different slots.
            materials = updateTrimMaterial(trimPaint, materials);
            // Assigning the edited copy back is what makes both the paint and the trim change
            // visible on the renderer.
            GetComponent<UnityEngine.Renderer>().materials = materials;
        }
    }
    
    /// <summary>
    /// Same flow as the slot-0 method but paints slot 1, so the renderer needs at least two
    /// materials. No trim slot in updateTrimMaterial is 1, so the paint is never overwritten by
    /// trim here.
    /// </summary>
    public virtual void updateCarPaintMaterialAtOnePosition(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        if (selectedMaterial != paint) {
            selectedMaterial = paint;
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[1] = paint;
            materials = updateTrimMaterial(trimPaint, materials);
            GetComponent<UnityEngine.Renderer>().materials = materials;
        }
    }
    
    /// <summary>
    /// Paints slot 3, then trim runs afterwards. For parent names whose trim slot is also 3,
    /// trimPaint replaces the paint just written. Example: the first name tested maps to 3, so
    /// under that parent slot 3 ends up holding trimPaint and the paint is not shown.
    /// </summary>
    public virtual void updateCarPaintMaterialAtThreePosition(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        if (selectedMaterial != paint) {
            selectedMaterial = paint;
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[3] = paint;
            materials = updateTrimMaterial(trimPaint, materials);
            GetComponent<UnityEngine.Renderer>().materials = materials;
        }
    }
    
    /// <summary>
    /// Paints body slot 0 with trim from the parent's name, like the slot-0 method. It also paints
    /// slot 1 of the wing object's own Renderer when that field is set.
    /// </summary>
    public virtual void updateCarPaintMaterialForFormulaOne(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        if (selectedMaterial != paint) {
            selectedMaterial = paint;
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[0] = paint;
            materials = updateTrimMaterial(trimPaint, materials);
            GetComponent<UnityEngine.Renderer>().materials = materials;
            // The wing is optional; when it is null only the main renderer changes. When it is
            // set, its Renderer must exist and hold at least two materials.
            if (formulaOne_Wing != null) {
                // Same copy, edit and assign pattern as for the body, applied to the wing's
                // separate Renderer. The wing receives paint only, never trim.
                var materials_wing = formulaOne_Wing.GetComponent<UnityEngine.Renderer>().materials;
                materials_wing[1] = paint;
                formulaOne_Wing.GetComponent<UnityEngine.Renderer>().materials = materials_wing;
            }
        }
    }
    
    /// <summary>
    /// Paints slot 4, so at least five materials are needed. Many listed parent names also map trim
    /// to slot 4, and for those the trim overwrites this paint. The tailgate object, when set, gets
    /// the paint in its slot 1.
    /// </summary>
    public virtual void updateCarPaintMaterialAtFourPosition(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        if (selectedMaterial != paint) {
            selectedMaterial = paint;
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[4] = paint;
            materials = updateTrimMaterial(trimPaint, materials);
            GetComponent<UnityEngine.Renderer>().materials = materials;
            // Tailgate is optional, and null skips it. Its Renderer needs at least two materials,
            // and it receives only the paint, no trim.
            if (tailgate != null) {
                var materials_tailgate = tailgate.GetComponent<UnityEngine.Renderer>().materials;
                materials_tailgate[1] = paint;
                tailgate.GetComponent<UnityEngine.Renderer>().materials = materials_tailgate;
            }
        }
    }
    
    /// <summary>
    /// Paints slot 5, so the renderer needs six or more materials. Parents whose trim slot is 5 end
    /// up with trimPaint in that slot instead of the paint.
    /// </summary>
    public virtual void updateCarPaintMaterialAtFivePosition(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        if (selectedMaterial != paint) {
            selectedMaterial = paint;
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[5] = paint;
            materials = updateTrimMaterial(trimPaint, materials);
            GetComponent<UnityEngine.Renderer>().materials = materials;
        }
    }
    
    /// <summary>
    /// Does the same as the slot-0 method: paint into slot 0, trim chosen from the parent's name,
    /// and no extra object painted.
    /// </summary>
    public virtual void updateCarPaintMaterialForBugatti(UnityEngine.Material paint, UnityEngine.Material trimPaint) {
        if (selectedMaterial != paint) {
            selectedMaterial = paint;
            var materials = GetComponent<UnityEngine.Renderer>().materials;
            materials[0] = paint;
            materials = updateTrimMaterial(trimPaint, materials);
            GetComponent<UnityEngine.Renderer>().materials = materials;
        }
    }
    
    /// <summary>
    /// Picks a trim slot by exact, case-sensitive comparison of the parent GameObject's name
    /// against a fixed list, then writes trimPaint there. It edits the passed array in place and
    /// returns that same array. The names carry the "(Clone)" suffix Unity appends to objects made
    /// by Instantiate, so only instantiated copies whose names were left unchanged match. The
    /// object must have a parent, or reading transform.parent.name throws. The array must be long
    /// enough for the chosen slot, or the write throws IndexOutOfRangeException.
    /// </summary>
    public virtual UnityEngine.Material[] updateTrimMaterial(UnityEngine.Material trimPaint, UnityEngine.Material[] material_array) {
        // Tests run top to bottom and the first match returns at once. All 31 listed names are
        // distinct, so at most one branch writes. Trim slots used across the list are 2, 3, 4, 5
        // and 8.
        if (transform.parent.name == "Audi_R8_V10(Clone)") {
            material_array[3] = trimPaint;
            return material_array;
        }
        else {
            if (transform.parent.name == "Bugatti(Clone)") {
                material_array[5] = trimPaint;
                return material_array;
            }
            else {
                if (transform.parent.name == "Buick_GNX(Clone)") {
                    material_array[4] = trimPaint;
                    return material_array;
                }
                else {
                    if (transform.parent.name == "Cenzo_CR200(Clone)") {
                        material_array[5] = trimPaint;
                        return material_array;
                    }
                    else {
                        if (transform.parent.name == "Nissan_GTR(Clone)") {
                            material_array[4] = trimPaint;
                            return material_array;
                        }
                        else {
                            if (transform.parent.name == "Ceptre_ZZ650(Clone)") {
                                material_array[3] = trimPaint;
                                return material_array;
                            }
                            else {
                                if (transform.parent.name == "Chevrolet_Camaro_ZLR(Clone)") {
                                    // This is the largest trim index in the list. Under this
                                    // parent the renderer needs at least nine materials, or the
                                    // assignment throws.
                                    material_array[8] = trimPaint;
                                    return material_array;
                                }
                                else {
                                    if (transform.parent.name == "Dodge_Charger(Clone)") {
                                        material_array[4] = trimPaint;
                                        return material_array;
                                    }
                                    else {
                                        if (transform.parent.name == "Dodge_Ram_Offroad(Clone)") {
                                            material_array[5] = trimPaint;
                                            return material_array;
                                        }
                                        else {
                                            if (transform.parent.name == "Dodge_Viper_ACR(Clone)") {
                                                material_array[4] = trimPaint;
                                                return material_array;
                                            }
                                            else {
                                                if (transform.parent.name == "Jeep_Wrangler_Rubicon(Clone)") {
                                                    // Slot 2 is the smallest trim index used, and
                                                    // exactly two names in the list map to it.
                                                    material_array[2] = trimPaint;
                                                    return material_array;
                                                }
                                                else {
                                                    if (transform.parent.name == "Koenigsegg_Agera(Clone)") {
                                                        material_array[4] = trimPaint;
                                                        return material_array;
                                                    }
                                                    else {
                                                        if (transform.parent.name == "BMW_X5(Clone)") {
                                                            material_array[2] = trimPaint;
                                                            return material_array;
                                                        }
                                                        else {
                                                            if (transform.parent.name == "Nissan_370Z(Clone)") {
                                                                material_array[4] = trimPaint;
                                                                return material_array;
                                                            }
                                                            else {
                                                                if (transform.parent.name == "BMW_M6(Clone)") {
                                                                    material_array[3] = trimPaint;
                                                                    return material_array;
                                                                }
                                                                else {
                                                                    if (transform.parent.name == "Renault_ClioSport_V6(Clone)") {
                                                                        material_array[4] = trimPaint;
                                                                        return material_array;
                                                                    }
                                                                    else {
                                                                        if (transform.parent.name == "Shelby_GT500KR_Pro_Touring(Clone)") {
                                                                            material_array[3] = trimPaint;
                                                                            return material_array;
                                                                        }
                                                                        else {
                                                                            if (transform.parent.name == "Zonvord_SS500(Clone)") {
                                                                                material_array[5] = trimPaint;
                                                                                return material_array;
                                                                            }
                                                                            else {
                                                                                // Trim for this parent goes to body slot 5 only. The
                                                                                // wing object handled by the wing-painting method
                                                                                // never receives trim.
                                                                                if (transform.parent.name == "Formula1(Clone)") {
                                                                                    material_array[5] = trimPaint;
                                                                                    return material_array;
                                                                                }
                                                                                else {
                                                                                    if (transform.parent.name == "BMW_Z4(Clone)") {
                                                                                        material_array[3] = trimPaint;
                                                                                        return material_array;
                                                                                    }
                                                                                    else {
                                                                                        if (transform.parent.name == "Chevrolet_Corvette_ZR1(Clone)") {
                                                                                            material_array[4] = trimPaint;
                                                                                            return material_array;
                                                                                        }
                                                                                        else {
                                                                                            if (transform.parent.name == "Dodge_Ram_SRT10(Clone)") {
                                                                                                material_array[4] = trimPaint;
                                                                                                return material_array;
                                                                                            }
                                                                                            else {
                                                                                                if (transform.parent.name == "Fiat_500_Abarth(Clone)") {
                                                                                                    material_array[4] = trimPaint;
                                                                                                    return material_array;
                                                                                                }
                                                                                                else {
                                                                                                    if (transform.parent.name == "Hummer_H1_Alpha(Clone)") {
                                                                                                        material_array[4] = trimPaint;
                                                                                                        return material_array;
                                                                                                    }
                                                                                                    else {
                                                                                                        if (transform.parent.name == "Lamborghini_Reventon(Clone)") {
                                                                                                            material_array[5] = trimPaint;
                                                                                                            return material_array;
                                                                                                        }
                                                                                                        else {
                                                                                                            if (transform.parent.name == "Maserati_Granturismo(Clone)") {
                                                                                                                material_array[3] = trimPaint;
                                                                                                                return material_array;
                                                                                                            }
                                                                                                            else {
                                                                                                                if (transform.parent.name == "McLaren_MP4_12C(Clone)") {
                                                                                                                    material_array[4] = trimPaint;
                                                                                                                    return material_array;
                                                                                                                }
                                                                                                                else {
                                                                                                                    if (transform.parent.name == "Mitsubishi_Evolution(Clone)") {
                                                                                                                        material_array[5] = trimPaint;
                                                                                                                        return material_array;
                                                                                                                    }
                                                                                                                    else {
                                                                                                                        if (transform.parent.name == "Range_Rover(Clone)") {
                                                                                                                            material_array[3] = trimPaint;
                                                                                                                            return material_array;
                                                                                                                        }
                                                                                                                        else {
                                                                                                                            if (transform.parent.name == "Toyota_GT86(Clone)") {
                                                                                                                                material_array[5] = trimPaint;
                                                                                                                                return material_array;
                                                                                                                            }
                                                                                                                            else {
                                                                                                                                // This is the last name tested. Any name after this
                                                                                                                                // point in the list would need its own branch before
                                                                                                                                // the final fallback.
                                                                                                                                if (transform.parent.name == "VW_Golf(Clone)") {
                                                                                                                                    material_array[3] = trimPaint;
                                                                                                                                    return material_array;
                                                                                                                                }
                                                                                                                                else {
                                                                                                                                    // No listed name matched, so the array comes back
                                                                                                                                    // unchanged and trimPaint is silently dropped. The
                                                                                                                                    // calling method still applies its paint slot. A
                                                                                                                                    // parent that was renamed, or not created through
                                                                                                                                    // Instantiate, ends up here.
                                                                                                                                    return material_array;
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Optional extra object whose Renderer gets the paint in slot 1 during the slot-4 method. Null
    /// skips that step.
    /// </summary>
    public UnityEngine.GameObject tailgate;
    
    /// <summary>
    /// Optional wing object whose Renderer gets the paint in slot 1 during the wing-painting
    /// method. Null skips that step.
    /// </summary>
    public UnityEngine.GameObject formulaOne_Wing;
    
    /// <summary>
    /// Holds the last paint applied by any update method on this component and starts as null. A
    /// first call with null paint is therefore skipped. Materials are compared as objects, so a
    /// different Material with identical settings still counts as a change.
    /// </summary>
    private UnityEngine.Material selectedMaterial;
}
