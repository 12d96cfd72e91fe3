-- SIC database: procedures (as PG functions called by the stand-in with named arguments,
-- `select * from dbo.setx(a => $1, ...)`) and scalar functions.
-- Business refusals are RAISE EXCEPTION with the text the program shows (error 50000).
-- session_user stands for SQL Server's system_user (the login = usuario.nombre_usuario).
set search_path = dbo, public;

-- size of a format in its bulk unit (KG, LT, UNIDAD), through the conversion table
create or replace function gettamanogranel(tamano numeric, unidad_medida varchar)
returns numeric language sql stable as $$
    select case c.operando when '*' then $1 * c.factor when '/' then $1 / c.factor else $1 end
    from (select 1) x left join dbo.conversion c on c.unidad_medida = $2
$$;

-- bulk price: price of one format divided by its size in the bulk unit (price per kg, lt or unit)
create or replace function getpreciogranel(precio numeric, tamano numeric, unidad_medida varchar)
returns numeric language sql stable as $$
    select round($1 / nullif(dbo.gettamanogranel($2, $3), 0), 2)
$$;

-- Purchase orders ----------------------------------------------------------------------------

-- insert (cod_orden null or unknown) or update an order header; returns the order code.
-- opcion 'Fecha' only updates fecha_pago, fecha_entrega and observacion_interna.
create or replace function setordencompra(
    empresa varchar default null, direccion varchar default null, cod_proveedor numeric default null,
    fecha_compra timestamp default null, fecha_pago timestamp default null, fecha_entrega timestamp default null,
    subtotal bigint default null, iva bigint default null, total bigint default null, anular boolean default null,
    cod_orden numeric default null, impuesto integer default null, observacion varchar default null,
    nombre_fecha_entrega varchar default null, observacion_interna varchar default null,
    direccion_proveedor varchar default null, rut_proveedor integer default null, dv_proveedor varchar default null,
    razon_social_proveedor varchar default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_dir smallint;
    v_cod numeric(10,0) := cod_orden;
begin
    if opcion = 'Fecha' then
        update dbo.orden_compra o
           set fecha_pago = setordencompra.fecha_pago, fecha_entrega = setordencompra.fecha_entrega,
               observacion_interna = setordencompra.observacion_interna
         where o.cod_orden = v_cod;
        if not found then
            raise exception 'La orden de compra % no existe', v_cod;
        end if;
        return v_cod;
    end if;

    select d.cod_direccion into v_dir
      from dbo.direccion d join dbo.empresa e on e.cod_empresa = d.cod_empresa
     where e.nombre_fantasia = empresa and d.direccion = setordencompra.direccion;
    if v_dir is null then
        raise exception 'No existe la dirección % de la empresa %', direccion, empresa;
    end if;
    if cod_proveedor is null and coalesce(razon_social_proveedor, '') = '' then
        raise exception 'Debe indicar el proveedor de la orden de compra';
    end if;

    if v_cod is not null and exists (select 1 from dbo.orden_compra o where o.cod_orden = v_cod) then
        if exists (select 1 from dbo.aprobada a where a.cod_orden = v_cod) then
            raise exception 'La orden de compra % ya está aprobada y no se puede modificar', v_cod;
        end if;
        update dbo.orden_compra o set
            cod_direccion = v_dir, cod_proveedor = setordencompra.cod_proveedor,
            rut_proveedor = setordencompra.rut_proveedor, dv_proveedor = setordencompra.dv_proveedor,
            razon_social_proveedor = setordencompra.razon_social_proveedor,
            direccion_proveedor = setordencompra.direccion_proveedor,
            fecha_compra = coalesce(setordencompra.fecha_compra, o.fecha_compra),
            fecha_pago = setordencompra.fecha_pago, fecha_entrega = setordencompra.fecha_entrega,
            nombre_fecha_entrega = setordencompra.nombre_fecha_entrega,
            subtotal = coalesce(setordencompra.subtotal, 0), impuesto = coalesce(setordencompra.impuesto, 0),
            iva = coalesce(setordencompra.iva, 0), total = coalesce(setordencompra.total, 0),
            observacion = setordencompra.observacion, observacion_interna = setordencompra.observacion_interna,
            anulada = coalesce(anular, o.anulada)
        where o.cod_orden = v_cod;
    else
        if v_cod is null then
            select coalesce(max(o.cod_orden), 0) + 1 into v_cod from dbo.orden_compra o;
        end if;
        insert into dbo.orden_compra (cod_orden, cod_direccion, cod_proveedor, rut_proveedor, dv_proveedor,
            razon_social_proveedor, direccion_proveedor, fecha_compra, fecha_pago, fecha_entrega,
            nombre_fecha_entrega, subtotal, impuesto, iva, total, observacion, observacion_interna, anulada)
        values (v_cod, v_dir, cod_proveedor, rut_proveedor, dv_proveedor, razon_social_proveedor,
            direccion_proveedor, coalesce(fecha_compra, now()), fecha_pago, fecha_entrega,
            nombre_fecha_entrega, coalesce(subtotal, 0), coalesce(impuesto, 0), coalesce(iva, 0),
            coalesce(total, 0), observacion, observacion_interna, coalesce(anular, false));
    end if;
    return v_cod;
end $$;

-- one order line (the caller deletes the order's lines first and inserts them all again)
create or replace function setdetalleorden(
    cod_orden numeric, cod_producto numeric, marca varchar default null, cantidad numeric default null,
    precio_unitario numeric default null, total_unitario numeric default null, embalaje varchar default null,
    unidades_embalaje integer default null, precio_granel numeric default null, cantidad_granel numeric default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if coalesce(cantidad, 0) <= 0 then
        raise exception 'La cantidad del producto % debe ser mayor que cero', cod_producto;
    end if;
    insert into dbo.detalle_pedido (cod_orden, linea, cod_producto, marca, cantidad, precio_unitario,
        total_unitario, embalaje, unidades_embalaje, precio_granel, cantidad_granel)
    select cod_orden, coalesce(max(d.linea), 0) + 1, cod_producto, marca, cantidad,
           coalesce(precio_unitario, 0), coalesce(total_unitario, cantidad * coalesce(precio_unitario, 0)),
           embalaje, unidades_embalaje, precio_granel, cantidad_granel
      from dbo.detalle_pedido d where d.cod_orden = setdetalleorden.cod_orden;
end $$;

-- approve an order as the current login; refused when it is annulled, already approved, empty,
-- or when it goes over the user's monthly amount authorised for the order's address (autorizado)
create or replace function aprobarorden(cod_orden numeric, observacion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    o       dbo.orden_compra%rowtype;
    v_monto integer;
    v_usado bigint;
begin
    select * into o from dbo.orden_compra x where x.cod_orden = aprobarorden.cod_orden;
    if not found then
        raise exception 'La orden de compra % no existe', cod_orden;
    end if;
    if o.anulada then
        raise exception 'La orden de compra % está anulada', cod_orden;
    end if;
    if exists (select 1 from dbo.aprobada a where a.cod_orden = o.cod_orden) then
        raise exception 'La orden de compra % ya está aprobada', cod_orden;
    end if;
    if not exists (select 1 from dbo.detalle_pedido d where d.cod_orden = o.cod_orden) then
        raise exception 'La orden de compra % no tiene productos', cod_orden;
    end if;
    select a.monto_autorizado into v_monto from dbo.autorizado a
     where a.nombre_usuario = session_user and a.cod_direccion = o.cod_direccion;
    if v_monto is null then
        raise exception 'El usuario % no está autorizado para aprobar órdenes de compra de esta dirección', session_user;
    end if;
    -- what this user already approved this month at this address
    select coalesce(sum(x.total), 0) into v_usado
      from dbo.orden_compra x join dbo.aprobada a on a.cod_orden = x.cod_orden
     where not x.anulada and a.nombre_usuario = session_user and x.cod_direccion = o.cod_direccion
       and date_trunc('month', x.fecha_compra) = date_trunc('month', now());
    if v_usado + o.total > v_monto then
        raise exception 'La orden de compra % por $% supera su monto autorizado mensual (saldo disponible: $%)',
            cod_orden, o.total, v_monto - v_usado;
    end if;
    insert into dbo.aprobada (cod_orden, nombre_usuario, fecha_aprobacion, observacion)
    values (o.cod_orden, session_user, now(), nullif(observacion, ''));
end $$;

-- Units ---------------------------------------------------------------------------------------

-- opcion 'Unidad Medida': upsert a unit; 'Conversion': upsert the bulk conversion of unidad_medida
create or replace function setunidadmedida(
    unidad_medida varchar, descripcion varchar default null, unidad_hasta varchar default null,
    operando varchar default null, factor numeric default null, opcion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if opcion = 'Unidad Medida' then
        insert into dbo.unidad_medida as u (unidad_medida, descripcion) values (upper(unidad_medida), descripcion)
        on conflict on constraint unidad_medida_pkey do update set descripcion = excluded.descripcion;
    elsif opcion = 'Conversion' then
        insert into dbo.conversion as c (unidad_medida, uni_unidad_medida, operando, factor)
        values (upper(unidad_medida), upper(unidad_hasta), operando, factor)
        on conflict on constraint conversion_unidad_medida_key do update
           set uni_unidad_medida = excluded.uni_unidad_medida, operando = excluded.operando, factor = excluded.factor;
    else
        raise exception 'Opción desconocida: %', opcion;
    end if;
end $$;

-- Warehouse issues (egresos) -----------------------------------------------------------------

-- insert (cod_despacho null or unknown) or update an issue header; returns its code.
-- Updating deletes the issue's lines: the caller inserts them again with setdetalledespacho.
-- The warehouse is given by code or by description (bodega).
create or replace function setdespacho(
    cod_despacho numeric default null, cod_bodega numeric default null, bodega varchar default null,
    fecha_egreso timestamp default null, cantidad_guias integer default null, observacion varchar default null,
    anulado boolean default null, proceso varchar default null, ruta varchar default null,
    rut_destino varchar default null, destino varchar default null, direccion_destino varchar default null,
    comuna_destino varchar default null, chofer varchar default null, rut_chofer varchar default null,
    patente varchar default null, motivo varchar default null, fecha_desde timestamp default null,
    fecha_hasta timestamp default null, fecha_solicitud timestamp default null,
    fecha_entrega timestamp default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_cod numeric(10,0) := cod_despacho;
    v_bod numeric(10,0) := cod_bodega;
begin
    if v_bod is null then
        select b.cod_bodega into v_bod from dbo.bodega b where b.descripcion = bodega;
    end if;
    if v_bod is null or not exists (select 1 from dbo.bodega b where b.cod_bodega = v_bod) then
        raise exception 'Debe seleccionar una bodega válida';
    end if;
    if v_cod is not null and exists (select 1 from dbo.despacho s where s.cod_despacho = v_cod) then
        if exists (select 1 from dbo.aprobado_despacho a where a.cod_despacho = v_cod) then
            raise exception 'El egreso % ya está aprobado y no se puede modificar', v_cod;
        end if;
        update dbo.despacho s set
            cod_bodega = v_bod, fecha_egreso = coalesce(setdespacho.fecha_egreso, s.fecha_egreso),
            cantidad_guias = setdespacho.cantidad_guias, observacion = setdespacho.observacion,
            anulado = coalesce(setdespacho.anulado, s.anulado),
            -- fields the issue screen does not edit keep their value when not sent
            proceso = coalesce(setdespacho.proceso, s.proceso), ruta = coalesce(setdespacho.ruta, s.ruta),
            rut_destino = coalesce(setdespacho.rut_destino, s.rut_destino),
            destino = coalesce(setdespacho.destino, s.destino),
            direccion_destino = coalesce(setdespacho.direccion_destino, s.direccion_destino),
            comuna_destino = coalesce(setdespacho.comuna_destino, s.comuna_destino),
            chofer = coalesce(setdespacho.chofer, s.chofer), rut_chofer = coalesce(setdespacho.rut_chofer, s.rut_chofer),
            patente = coalesce(setdespacho.patente, s.patente), motivo = coalesce(setdespacho.motivo, s.motivo),
            fecha_desde = coalesce(setdespacho.fecha_desde, s.fecha_desde),
            fecha_hasta = coalesce(setdespacho.fecha_hasta, s.fecha_hasta),
            fecha_solicitud = coalesce(setdespacho.fecha_solicitud, s.fecha_solicitud),
            fecha_entrega = coalesce(setdespacho.fecha_entrega, s.fecha_entrega)
        where s.cod_despacho = v_cod;
        delete from dbo.detalle_despacho d where d.cod_despacho = v_cod;
    else
        if v_cod is null then
            select coalesce(max(s.cod_despacho), 0) + 1 into v_cod from dbo.despacho s;
        end if;
        insert into dbo.despacho (cod_despacho, cod_bodega, fecha_egreso, cantidad_guias, observacion, anulado,
            proceso, ruta, rut_destino, destino, direccion_destino, comuna_destino, chofer, rut_chofer,
            patente, motivo, fecha_desde, fecha_hasta, fecha_solicitud, fecha_entrega)
        values (v_cod, v_bod, coalesce(fecha_egreso, now()), cantidad_guias, observacion, coalesce(anulado, false),
            proceso, ruta, rut_destino, destino, direccion_destino, comuna_destino, chofer, rut_chofer,
            patente, motivo, fecha_desde, fecha_hasta, fecha_solicitud, fecha_entrega);
    end if;
    return v_cod;
end $$;

create or replace function setdetalledespacho(
    cod_despacho numeric, cod_producto numeric, cantidad numeric default null, marca varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if coalesce(cantidad, 0) <= 0 then
        raise exception 'La cantidad del producto % debe ser mayor que cero', cod_producto;
    end if;
    insert into dbo.detalle_despacho (cod_despacho, linea, cod_producto, marca, cantidad)
    select cod_despacho, coalesce(max(d.linea), 0) + 1, cod_producto, nullif(marca, ''), cantidad
      from dbo.detalle_despacho d where d.cod_despacho = setdetalledespacho.cod_despacho;
end $$;

-- Inventory -----------------------------------------------------------------------------------

-- recompute one month of stock of a warehouse (given by description; empresa and direccion,
-- when given, must match it): for each product, the balance carried from its latest earlier
-- month + goods received that month (non-annulled receipts) - goods issued that month
-- (approved, non-annulled issues). recalcular false leaves an already computed month as it is.
create or replace function setinventario(
    empresa varchar default null, direccion varchar default null, bodega varchar default null,
    mes integer default null, anio integer default null, recalcular boolean default true)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    v_bod numeric(10,0);
    v_ini timestamp;
begin
    select b.cod_bodega into v_bod
      from dbo.bodega b join dbo.direccion d on d.cod_direccion = b.cod_direccion
      join dbo.empresa e on e.cod_empresa = d.cod_empresa
     where b.descripcion = bodega
       and (coalesce(setinventario.direccion, '') = '' or d.direccion = setinventario.direccion)
       and (coalesce(empresa, '') = '' or e.nombre_fantasia = empresa);
    if v_bod is null then
        raise exception 'No existe la bodega % en la dirección y empresa indicadas', coalesce(bodega, '');
    end if;
    mes  := coalesce(mes, extract(month from now()));
    anio := coalesce(anio, extract(year from now()));
    v_ini := make_timestamp(anio, mes, 1, 0, 0, 0);
    if not coalesce(recalcular, true) and exists (select 1 from dbo.inventario i
            where i.cod_bodega = v_bod and i.mes = setinventario.mes and i.anio = setinventario.anio) then
        return;
    end if;

    insert into dbo.inventario as inv (cod_bodega, cod_producto, mes, anio, cantidad, ingreso, egreso, precio_unitario, fecha)
    select v_bod, x.cod_producto, mes, anio,
           coalesce(ant.saldo, 0),
           coalesce((select sum(de.cantidad) from dbo.entrega en
                       join dbo.detalle_entrega de on de.cod_entrega = en.cod_entrega
                      where en.cod_bodega = v_bod and not en.anulada and de.cod_producto = x.cod_producto
                        and en.fecha >= v_ini and en.fecha < v_ini + interval '1 month'), 0),
           coalesce((select sum(dd.cantidad) from dbo.despacho s
                       join dbo.aprobado_despacho a on a.cod_despacho = s.cod_despacho
                       join dbo.detalle_despacho dd on dd.cod_despacho = s.cod_despacho
                      where s.cod_bodega = v_bod and not s.anulado and dd.cod_producto = x.cod_producto
                        and s.fecha_egreso >= v_ini and s.fecha_egreso < v_ini + interval '1 month'), 0),
           coalesce((select dp.precio_unitario from dbo.detalle_pedido dp
                       join dbo.orden_compra o on o.cod_orden = dp.cod_orden and not o.anulada
                       join dbo.aprobada a on a.cod_orden = o.cod_orden
                      where dp.cod_producto = x.cod_producto and o.fecha_compra < v_ini + interval '1 month'
                      order by o.fecha_compra desc limit 1), ant.precio_unitario),
           now()
      from (select i.cod_producto from dbo.inventario i
             where i.cod_bodega = v_bod and (i.anio, i.mes) <= (anio, mes)
            union
            select de.cod_producto from dbo.entrega en join dbo.detalle_entrega de on de.cod_entrega = en.cod_entrega
             where en.cod_bodega = v_bod and en.fecha >= v_ini and en.fecha < v_ini + interval '1 month'
            union
            select dd.cod_producto from dbo.despacho s join dbo.detalle_despacho dd on dd.cod_despacho = s.cod_despacho
             where s.cod_bodega = v_bod and s.fecha_egreso >= v_ini and s.fecha_egreso < v_ini + interval '1 month'
           ) x
      left join lateral (select i.cantidad + i.ingreso - i.egreso as saldo, i.precio_unitario from dbo.inventario i
                          where i.cod_bodega = v_bod and i.cod_producto = x.cod_producto and (i.anio, i.mes) < (anio, mes)
                          order by i.anio desc, i.mes desc limit 1) ant on true
    on conflict on constraint inventario_pkey do update
       set cantidad = excluded.cantidad, ingreso = excluded.ingreso, egreso = excluded.egreso,
           precio_unitario = excluded.precio_unitario, fecha = excluded.fecha;
end $$;

-- approve an issue as the current login; its month's stock is recomputed
create or replace function aprobardespacho(cod_despacho numeric)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    s dbo.despacho%rowtype;
    v_bodega varchar;
begin
    select * into s from dbo.despacho x where x.cod_despacho = aprobardespacho.cod_despacho;
    if not found then
        raise exception 'El egreso % no existe', cod_despacho;
    end if;
    if s.anulado then
        raise exception 'El egreso % está anulado', cod_despacho;
    end if;
    if exists (select 1 from dbo.aprobado_despacho a where a.cod_despacho = s.cod_despacho) then
        raise exception 'El egreso % ya está aprobado', cod_despacho;
    end if;
    if not exists (select 1 from dbo.detalle_despacho d where d.cod_despacho = s.cod_despacho) then
        raise exception 'El egreso % no tiene productos', cod_despacho;
    end if;
    insert into dbo.aprobado_despacho (cod_despacho, nombre_usuario, fecha_aprobacion)
    values (s.cod_despacho, session_user, now());
    select b.descripcion into v_bodega from dbo.bodega b where b.cod_bodega = s.cod_bodega;
    perform dbo.setinventario(bodega => v_bodega, mes => extract(month from s.fecha_egreso)::integer,
                              anio => extract(year from s.fecha_egreso)::integer);
end $$;


-- Annulments (each one goes to the audit log, registro, with its observation) ------------------

create or replace function setanularorden(cod_orden numeric, observacion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    update dbo.orden_compra o set anulada = true where o.cod_orden = cod_orden and not o.anulada;
    if not found then
        raise exception 'La orden de compra % no existe o ya está anulada', cod_orden;
    end if;
    insert into dbo.registro (seccion_afectada, accion_realizada, valor_original, valor_nuevo)
    values ('Orden de Compra', 'Anula la orden de compra ' || cod_orden, 'Vigente', coalesce(nullif(observacion, ''), 'Anulada'));
end $$;

-- Addresses, suppliers, shelves ---------------------------------------------------------------

-- insert or update (by code) an address of a company; company and comuna by name
create or replace function setdireccion(
    cod_direccion smallint default null, empresa varchar default null, comuna varchar default null,
    direccion varchar default null, referencia varchar default null, telefono1 varchar default null,
    telefono2 varchar default null, fax varchar default null, contacto varchar default null,
    email varchar default null, casilla varchar default null, horario varchar default null,
    vigente boolean default null, ciudad varchar default null, gps varchar default null,
    sucursal_sii boolean default null, casa_matriz boolean default null, gsc boolean default null,
    opcion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    v_emp numeric(10,0) := (select e.cod_empresa from dbo.empresa e where e.nombre_fantasia = empresa);
    v_com integer := (select c.cod_comuna from dbo.comuna c where c.comuna = setdireccion.comuna);
begin
    if v_emp is null then
        raise exception 'No existe la empresa %', coalesce(empresa, '');
    end if;
    if v_com is null and coalesce(comuna, '') <> '' then
        raise exception 'No existe la comuna %', comuna;
    end if;
    insert into dbo.direccion as d (cod_direccion, cod_empresa, direccion, cod_comuna, ciudad, telefono1, telefono2, fax,
        contacto, email, casilla, referencia, horario, gps, sucursal_sii, casa_matriz, gsc, vigente)
    values (coalesce(cod_direccion, (select coalesce(max(x.cod_direccion), 0) + 1 from dbo.direccion x)), v_emp, direccion,
        v_com, ciudad, telefono1, telefono2, fax, contacto, email, casilla, referencia, horario, gps,
        coalesce(sucursal_sii, false), coalesce(casa_matriz, false), coalesce(gsc, false), coalesce(vigente, true))
    on conflict on constraint direccion_pkey do update set cod_empresa = excluded.cod_empresa,
        direccion = excluded.direccion, cod_comuna = excluded.cod_comuna, ciudad = excluded.ciudad,
        telefono1 = excluded.telefono1, telefono2 = excluded.telefono2, fax = excluded.fax,
        contacto = excluded.contacto, email = excluded.email, casilla = excluded.casilla,
        referencia = excluded.referencia, horario = excluded.horario, gps = excluded.gps,
        sucursal_sii = excluded.sucursal_sii, casa_matriz = excluded.casa_matriz, gsc = excluded.gsc,
        vigente = excluded.vigente;
end $$;

-- insert (cod_proveedor null or unknown) or update a supplier; returns its code. A RUT already
-- registered is refused by its unique key (2627)
create or replace function setproveedor(
    cod_proveedor numeric default null, razon_social varchar default null, nombre_fantasia varchar default null,
    direccion varchar default null, ciudad varchar default null, comuna varchar default null,
    rut integer default null, dv varchar default null, contacto varchar default null, email varchar default null,
    telefono1 varchar default null, telefono2 varchar default null, fax varchar default null,
    nombre_deposito varchar default null, rut_deposito varchar default null, cuenta_bancaria varchar default null,
    banco varchar default null, email_facturacion varchar default null, dias_credito smallint default null,
    monto_credito integer default null, productosservicios varchar default null, vigente boolean default null,
    opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_cod numeric(10,0) := coalesce(cod_proveedor, (select coalesce(max(p.cod_proveedor), 0) + 1 from dbo.proveedor p));
begin
    insert into dbo.proveedor as p (cod_proveedor, razon_social, nombre_fantasia, rut, dv, direccion, comuna, ciudad,
        contacto, email, telefono1, telefono2, fax, nombre_deposito, rut_deposito, cuenta_bancaria, banco,
        email_facturacion, dias_credito, monto_credito, productos_servicios, vigente)
    values (v_cod, razon_social, coalesce(nombre_fantasia, razon_social), rut, dv, direccion, comuna, ciudad,
        contacto, email, telefono1, telefono2, fax, nombre_deposito, rut_deposito, cuenta_bancaria, banco,
        email_facturacion, dias_credito, monto_credito, productosservicios, coalesce(vigente, true))
    on conflict on constraint proveedor_pkey do update set razon_social = excluded.razon_social,
        nombre_fantasia = excluded.nombre_fantasia, rut = excluded.rut, dv = excluded.dv,
        direccion = excluded.direccion, comuna = excluded.comuna, ciudad = excluded.ciudad,
        contacto = excluded.contacto, email = excluded.email, telefono1 = excluded.telefono1,
        telefono2 = excluded.telefono2, fax = excluded.fax, nombre_deposito = excluded.nombre_deposito,
        rut_deposito = excluded.rut_deposito, cuenta_bancaria = excluded.cuenta_bancaria, banco = excluded.banco,
        email_facturacion = excluded.email_facturacion, dias_credito = excluded.dias_credito,
        monto_credito = excluded.monto_credito, productos_servicios = excluded.productos_servicios,
        vigente = excluded.vigente;
    return v_cod;
end $$;

-- insert or update (by code) an alternative address of a supplier; returns its code
create or replace function setdireccionalternativa(
    cod_direccion numeric default null, cod_proveedor numeric default null, direccion varchar default null,
    codigo_postal varchar default null, casilla varchar default null, comuna varchar default null,
    ciudad varchar default null, telefono1 varchar default null, telefono2 varchar default null,
    fax varchar default null, contacto varchar default null, email varchar default null,
    vigente boolean default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_cod numeric(10,0) := coalesce(cod_direccion, (select coalesce(max(d.cod_direccion), 0) + 1 from dbo.direccion_alternativa d));
begin
    insert into dbo.direccion_alternativa as d (cod_direccion, cod_proveedor, direccion, codigo_postal, casilla, comuna,
        ciudad, telefono1, telefono2, fax, contacto, email, vigente)
    values (v_cod, cod_proveedor, direccion, codigo_postal, casilla, comuna, ciudad, telefono1, telefono2, fax,
        contacto, email, coalesce(vigente, true))
    on conflict on constraint direccion_alternativa_pkey do update set cod_proveedor = excluded.cod_proveedor,
        direccion = excluded.direccion, codigo_postal = excluded.codigo_postal, casilla = excluded.casilla,
        comuna = excluded.comuna, ciudad = excluded.ciudad, telefono1 = excluded.telefono1,
        telefono2 = excluded.telefono2, fax = excluded.fax, contacto = excluded.contacto,
        email = excluded.email, vigente = excluded.vigente;
    return v_cod;
end $$;

-- insert or update a shelf at the address (company name + address text)
create or replace function setestante(
    cod_estante numeric, empresa varchar, direccion varchar, descripcion varchar, vigente boolean default null)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    v_dir smallint := (select d.cod_direccion from dbo.direccion d join dbo.empresa e on e.cod_empresa = d.cod_empresa
                        where e.nombre_fantasia = empresa and d.direccion = setestante.direccion);
begin
    if v_dir is null then
        raise exception 'No existe la dirección % de la empresa %', direccion, empresa;
    end if;
    insert into dbo.estante values (cod_estante, v_dir, descripcion, coalesce(vigente, true))
    on conflict on constraint estante_pkey do update
       set cod_direccion = excluded.cod_direccion, descripcion = excluded.descripcion, vigente = excluded.vigente;
end $$;

-- insert or update a container on a shelf (by the shelf's description)
create or replace function setcontenedor(
    cod_contenedor numeric, estante varchar, descripcion varchar, mes integer default null,
    anio integer default null, vigente boolean default null)
returns void language plpgsql as $$
#variable_conflict use_variable
declare
    v_est numeric(10,0) := (select e.cod_estante from dbo.estante e where e.descripcion = estante);
begin
    if v_est is null then
        raise exception 'No existe el estante %', estante;
    end if;
    insert into dbo.contenedor values (cod_contenedor, v_est, descripcion, mes, anio, coalesce(vigente, true))
    on conflict on constraint contenedor_pkey do update set cod_estante = excluded.cod_estante,
       descripcion = excluded.descripcion, mes = excluded.mes, anio = excluded.anio, vigente = excluded.vigente;
end $$;

-- Goods receipts (ingresos de bodega) ---------------------------------------------------------

-- insert (cod_entrega null or unknown) or update a receipt header; returns its code. Updating
-- deletes its lines (the caller inserts them again) and is refused once it is approved (locked).
-- The warehouse by description; an order must be approved and not annulled.
create or replace function setentrega(
    cod_entrega numeric default null, cod_orden numeric default null, numero_guia integer default null,
    numero_factura integer default null, bodega varchar default null, tipo_documento smallint default null,
    anulada boolean default null, observacion varchar default null, motivo varchar default null,
    empresa varchar default null, direccion varchar default null, cod_proveedor numeric default null,
    rut_proveedor integer default null, dv_proveedor varchar default null, opcion varchar default null)
returns numeric language plpgsql as $$
#variable_conflict use_variable
declare
    v_cod numeric(10,0) := cod_entrega;
    v_bod numeric(10,0) := (select b.cod_bodega from dbo.bodega b where b.descripcion = bodega);
begin
    if v_bod is null then
        raise exception 'Debe seleccionar una bodega válida';
    end if;
    if cod_orden is not null and not exists (select 1 from dbo.orden_compra o join dbo.aprobada a on a.cod_orden = o.cod_orden
                                              where o.cod_orden = cod_orden and not o.anulada) then
        raise exception 'La orden de compra % no está aprobada o está anulada', cod_orden;
    end if;
    if exists (select 1 from dbo.aprobada_entrega a where a.cod_entrega = v_cod) then
        raise exception 'El ingreso de bodega % está aprobado y no se puede modificar', v_cod;
    end if;
    if exists (select 1 from dbo.entrega e where e.cod_entrega = v_cod) then
        delete from dbo.detalle_entrega d where d.cod_entrega = v_cod;
        update dbo.entrega e set cod_orden = cod_orden, cod_bodega = v_bod, numero_guia = numero_guia,
            numero_factura = numero_factura, tipo_documento = tipo_documento, anulada = coalesce(anulada, e.anulada),
            observacion = observacion, motivo = motivo, cod_proveedor = cod_proveedor,
            rut_proveedor = rut_proveedor, dv_proveedor = dv_proveedor
        where e.cod_entrega = v_cod;
    else
        v_cod := coalesce(v_cod, (select coalesce(max(e.cod_entrega), 0) + 1 from dbo.entrega e));
        insert into dbo.entrega (cod_entrega, cod_orden, cod_bodega, anulada, numero_guia, numero_factura, tipo_documento,
            observacion, motivo, cod_proveedor, rut_proveedor, dv_proveedor)
        values (v_cod, cod_orden, v_bod, coalesce(anulada, false), numero_guia, numero_factura, tipo_documento,
            observacion, motivo, cod_proveedor, rut_proveedor, dv_proveedor);
    end if;
    return v_cod;
end $$;

-- one line of a receipt, with the lot's reception checks when it includes traceability
-- (guía, factura and supplier are the header's)
create or replace function setdetalleentrega(
    cod_entrega numeric, cod_producto numeric, cantidad numeric default null, marca varchar default null,
    incl_trazabilidad boolean default null, cod_rotulacion numeric default null, fecha_recepcion timestamp default null,
    fecha_vencimiento timestamp default null, numero_lote varchar default null, numero_guia numeric default null,
    numero_factura numeric default null, proveedor varchar default null, rut_proveedor integer default null,
    dv_proveedor varchar default null, peso_neto numeric default null, rotulo boolean default null,
    envase boolean default null, especificaciones_tecnicas boolean default null,
    condiciones_transporte boolean default null, ph numeric default null, temperatura_producto numeric default null,
    temperatura_vehiculo numeric default null, nombre_chofer varchar default null, patente varchar default null,
    observacion varchar default null, estado_aceptacion varchar default null, cantidad_muestreada numeric default null,
    medida_muestra varchar default null, evaluacion numeric default null, verificacion boolean default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if coalesce(cantidad, 0) <= 0 then
        raise exception 'La cantidad del producto % debe ser mayor que cero', cod_producto;
    end if;
    insert into dbo.detalle_entrega (cod_entrega, cod_producto, marca, cantidad, incl_trazabilidad, cod_rotulacion,
        fecha_recepcion, fecha_vencimiento, numero_lote, peso_neto, rotulo, envase, especificaciones_tecnicas,
        condiciones_transporte, ph, temperatura_producto, temperatura_vehiculo, nombre_chofer, patente, observacion,
        estado_aceptacion, cantidad_muestreada, medida_muestra, evaluacion, verificacion)
    values (cod_entrega, cod_producto, nullif(marca, ''), cantidad, coalesce(incl_trazabilidad, false), cod_rotulacion,
        fecha_recepcion, fecha_vencimiento, numero_lote, peso_neto, rotulo, envase, especificaciones_tecnicas,
        condiciones_transporte, ph, temperatura_producto, temperatura_vehiculo, nombre_chofer, patente, observacion,
        estado_aceptacion, cantidad_muestreada, medida_muestra, evaluacion, verificacion);
end $$;

-- annul a receipt: refused when approved (unlock it first) or already annulled
create or replace function setanularentrega(cod_entrega numeric, observacion varchar default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if exists (select 1 from dbo.aprobada_entrega a where a.cod_entrega = cod_entrega) then
        raise exception 'El ingreso de bodega % está aprobado: debe desbloquearlo para anularlo', cod_entrega;
    end if;
    update dbo.entrega e set anulada = true where e.cod_entrega = cod_entrega and not e.anulada;
    if not found then
        raise exception 'El ingreso de bodega % no existe o ya está anulado', cod_entrega;
    end if;
    insert into dbo.registro (seccion_afectada, accion_realizada, valor_original, valor_nuevo)
    values ('Ingreso de Bodega', 'Anula el ingreso de bodega ' || cod_entrega, 'Vigente', coalesce(nullif(observacion, ''), 'Anulado'));
end $$;

-- approve (lock) a receipt as the current login, or approve an issue (aprobardespacho)
create or replace function aprobarentregadespacho(cod_entrega numeric, cod_despacho numeric default null)
returns void language plpgsql as $$
#variable_conflict use_variable
begin
    if cod_despacho is not null then
        perform dbo.aprobardespacho(cod_despacho);
    end if;
    if cod_entrega is null then
        return;
    end if;
    if not exists (select 1 from dbo.entrega e where e.cod_entrega = cod_entrega and not e.anulada) then
        raise exception 'El ingreso de bodega % no existe o está anulado', cod_entrega;
    end if;
    if exists (select 1 from dbo.aprobada_entrega a where a.cod_entrega = cod_entrega) then
        raise exception 'El ingreso de bodega % ya está aprobado', cod_entrega;
    end if;
    if not exists (select 1 from dbo.detalle_entrega d where d.cod_entrega = cod_entrega) then
        raise exception 'El ingreso de bodega % no tiene productos', cod_entrega;
    end if;
    insert into dbo.aprobada_entrega (cod_entrega) values (cod_entrega);
end $$;
